using java.util;
using com.quavanex.catjdialog;

namespace com.quavanex.PPRNBJdialog.component
{
  /**
   * Return many method usefull for widget.
   *
   * Example:
   * <code>
   * boolean ret = WidgetUtils.containsChild(iParent,iChild);
   * </code>
   *
   */
  public class WidgetUtils
  {
  /** @private */
  private const string	TRACE_NAME="LCAJDialog.LCAJdgBase.WidgetUtils";

    /**
     * Return true if the parent dialog contains child dialog
     *
     * @param iParent CATDialog to check
     * @param iChild dialog
     */
    public static bool containsChild(CATDialog iParent, CATDialog iChild)
    {
      Enumeration LlEnum = iParent.getChildren();

      if (LlEnum == null)
        return false;

      while (LlEnum.hasMoreElements())
      {
        CATDialog LlChild = (CATDialog)LlEnum.nextElement();

        if (LlChild == iChild)
          return true;

        // The search goes depth-first through all descendants, not only the direct children.
        if (containsChild(LlChild, iChild))
          return true;
      }

      return false;
    } // containsChild

    /**
     * Returns the XML dialog command name to which a widget belongs.
     *
     * @param iDialog The concerned widget.
     * @return The XML command name to which the widgets belongs
     **/
    public static string getXMLDlgName(CATDialog iDialog)
    {
      string LlResult = CATDocumentManager.getCommandName(iDialog);

      if (LlResult != null) return LlResult;

      CATDialog LlPrec = null;
      CATDialog LlCurrent = iDialog;

      // Climbs to the document manager and keeps the dialog just below it, which names the
      // command.
      while (!(LlCurrent is CATDocumentManager))
      {
        LlPrec = LlCurrent;
        LlCurrent = LlCurrent.getParent();
        if (LlCurrent == null)
          return iDialog.getName();
      }
      // If the dialog is itself the document manager, or no manager is found above it, its own
      // name is returned.
      if (LlPrec == null)
        return iDialog.getName();

      return LlPrec.getName();
    } // getXMLDlgName
  }
}
