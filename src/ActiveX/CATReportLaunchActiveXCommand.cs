/*
 * Holds the settings for a one-shot command launch in a viewer: command name, viewer id, cab name
 * and a pending flag. The HTML renderer reads these values and clears the flag after it writes the
 * launch script. getExtensionClass sends rendering to a class in a subpackage named after the
 * extension.
 */
using com.quavanex.catjdialog;

namespace com.quavanex.PPRNBJdialog.ActiveX
{
public class CATReportLaunchActiveXCommand : CATDialog
{
    /// <summary>
    /// Pending flag; when true the next HTML render writes the launch script. Starts false.
    /// </summary>
    private bool state;
    private string _command;
    private string _viewerId;
    private string _cab;

    public CATReportLaunchActiveXCommand(CATDialog iParent, string iName)
      : base(iParent, iName)
   {
      state = false;
   }

   /// <summary>
   /// Maps a class and extension to a renderer name, e.g. class "a.b.X" with extension "html" gives
   /// "com.quavanex.PPRNBJdialog.ActiveX.html.X_html".
   /// </summary>
   public override string getExtensionClass(string iClass, string iExtension)
   {
      // Taking the text after the last '.' keeps only the simple class name; with no '.'
      // LastIndexOf returns -1 and the whole name is used.
      return "com.quavanex.PPRNBJdialog.ActiveX." + iExtension + '.' + iClass.Substring(iClass.LastIndexOf('.') + 1) + "_" + iExtension;
   }

   public virtual void setState(bool state) { this.state = state; }

   public virtual bool isState() { return state; }

   public virtual string get_command() {
      return _command;
   }

   public virtual string get_viewerId() {
      return _viewerId;
   }

   public virtual void set_command(string _command) {
      this._command = _command;
   }

   public virtual void set_viewerId(string _viewerId) {
      this._viewerId = _viewerId;
   }

   public virtual string get_cab() {
      return _cab;
   }

   public virtual void set_cab(string _cab) {
      this._cab = _cab;
   }
}
}
