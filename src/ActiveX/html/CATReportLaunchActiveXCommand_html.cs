/*
 * Renders the launch command to HTML. When the dialog's pending flag is set, it writes a script
 * whose onLoad handler starts a timer that later calls viewerCommandStartCommand with the viewer
 * id, command and cab name. It then clears the flag, so later renders write nothing until
 * setState(true) is called again. Messages coming back from the client are ignored.
 */
using com.quavanex.catjdialog;
using com.quavanex.catjdialog.catjdghtml;
using com.quavanex.PPRNBJdialog.ActiveX;

namespace com.quavanex.PPRNBJdialog.ActiveX.html
{
public class CATReportLaunchActiveXCommand_html : CATHTMLWidgetRenderer
{

   public override void render(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iStream, CATDialog iDialog, CATRect iPosition)
   {

     // Any dialog other than a CATReportLaunchActiveXCommand throws on this cast.
     if (((CATReportLaunchActiveXCommand)iDialog).isState()) {
        string command_name = ((CATReportLaunchActiveXCommand)iDialog).get_command();
        string viewer_id = ((CATReportLaunchActiveXCommand)iDialog).get_viewerId();
        string cab_name = ((CATReportLaunchActiveXCommand)iDialog).get_cab();
        java.lang.System.@out.println("command_name == " + command_name + " viewer_id " + viewer_id + " cab_name " + cab_name);
        string str =
        "<script type=\"text/javascript\"> \n" +
        "var howManySeconds = 10; \n" +
        "function CATReportLaunchActiveXCommand() \n" +
        "{\n" +
        " myTimer=setTimeout(\"whatToDo()\",howManySeconds*1000) \n" +
        "} \n" +
        "function whatToDo() \n" +
        "{\n" +
        "{viewerCommandStartCommand(\"" + viewer_id + "\",\"" + command_name + "\",\"" + cab_name + "\")}; \n" +
        "\n }" +
        " \n" +
        "</script> \n";
        java.lang.System.@out.println("fonction :" + str);
        // The script is registered under the same name as the function the onLoad handler calls,
        // so the delay counts from page load: howManySeconds = 10 gives 10 * 1000 = 10000 ms.
        iStream.writeScript("CATReportLaunchActiveXCommand", str);
        iStream.addBodyEventHandler("onLoad", "CATReportLaunchActiveXCommand();");

    	((CATReportLaunchActiveXCommand)iDialog).setState(false);
    }

   }

   public override void translateMessage(CATNotificationList iNotifications, CATDialog iDialog, string iMessage, string iMessageEx)
   {
   }

}
}
