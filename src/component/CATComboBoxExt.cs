/*
 * Editable combo box that stores its own text, width (default 16) and height (default 1) and
 * exposes a dropdown-activated notification.
 */
using com.quavanex.catjdialog;

namespace com.quavanex.PPRNBJdialog.component
{
public class CATComboBoxExt : CATComboBox
{
	/// <summary>
	/// Static, so every instance returns the same notification object.
	/// </summary>
	private static CATNotification _dropdownActivated = new CATNotification("DropDownActivated");

    private string _text = null;
    private int _width=16;
    private int _height=1;

	public CATComboBoxExt(CATDialog iDialog, string iName)
      : base(iDialog, iName)
   {
      this.setEditable(true);
   }

  public virtual CATNotification getDropDownActivatedNotification()
  {
    return _dropdownActivated;
  }

  public virtual string getText(){return _text;}

  public virtual void setText(string @string){_text= @string;}

  public virtual int getWidth(){return _width;}

  public virtual void setWidth(int iWidth){_width= iWidth;}

  public virtual int getHeight(){return _height;}

  public virtual void setHeight(int iHeight){_height= iHeight;}

}
}
