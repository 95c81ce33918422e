/*
 * XML rendering for the launch command: get returns the base renderer's node unchanged and process
 * ignores incoming messages.
 */
using com.quavanex.catjdialog;
using com.quavanex.catjdialog.catjdgxml;
using com.quavanex.catjsystem;

namespace com.quavanex.PPRNBJdialog.ActiveX.xml
{
public class CATReportLaunchActiveXCommand_xml : CATXMLWidgetRenderer {
	public override CATXMLNode get(CATDialog iDialog, CATXMLRenderer iRenderer) {
		CATXMLNode catXMLNode = base.get(iDialog, iRenderer);

		return (catXMLNode);
	}

	public override void process(CATNotificationList iNotifications, CATDialog iDialog, CATXMLNode iMessage, CATXMLRenderer iRenderer) {
	}
}
}
