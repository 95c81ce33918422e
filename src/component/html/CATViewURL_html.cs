/*
 * Renders a view as an IFRAME pointing at its URL, sized from the layout rectangle given to
 * render, and links the view's refresh-state notification to a page refresh. Each render registers
 * openURL as a callback and passes the renderer as the callback data, so openURL can cast that
 * data back and ask the renderer to refresh the dialog.
 */
using System;
using com.quavanex.PPRNBJdialog.dialog;
using com.quavanex.catjdialog;
using com.quavanex.catjdialog.catjdghtml;

namespace com.quavanex.PPRNBJdialog.component.html
{
	public  class CATViewURL_html : CATHTMLWidgetRenderer
	{
		public virtual  void  openURL(com.quavanex.catjdialog.CATDialog iDialog, com.quavanex.catjdialog.CATNotification iNotification, System.Object iData)
		{
			com.quavanex.catjdialog.catjdghtml.CATHTMLRenderer renderer = (CATHTMLRenderer)iData;
			renderer.needRefresh(iDialog);
		}
		public override  void  render(com.quavanex.catjdialog.catjdghtml.CATHTMLRenderer iRenderer, com.quavanex.catjdialog.catjdghtml.CATHTMLDocumentWriter iDocumentWriter, com.quavanex.catjdialog.CATDialog iDialog, com.quavanex.catjdialog.CATRect iPosition)
		{
			CATViewURL viewURL = (CATViewURL)iDialog;
			// The renderer is passed as callback data because openURL casts iData back to a
			// CATHTMLRenderer.
			viewURL.addCallback(CATPrivate._refreshState, this, "openURL", iRenderer);
			// With no URL the method writes nothing.
			if (viewURL.getURL() != null)
				iDocumentWriter.writeln("<IFRAME NAME=\"" + encodeAttribute(viewURL.getName()) + // NAME="xx"
                                        "\" SRC=\"" + encodeAttribute(viewURL.getURL()) +        // SRC="http..."
                                        "\" width=\"" + iPosition.w +          // width="100"
                                        "\" height=\"" + iPosition.h +           // height="100"
                                        "\" FRAMEBORDER=0 marginwidth=\"1\" marginheight=\"1\"></IFRAME>");
		}
		
		public override  void  translateMessage(com.quavanex.catjdialog.CATNotificationList iNotifications, com.quavanex.catjdialog.CATDialog iDialog, System.String iMessage, System.String iMessageEx)
		{
		}

        public override CATSize computeSize(CATDialog iDialog)
        {
            // Fixed preferred size of 400 by 400, whatever the URL.
            return new CATSize(400, 400);
        }

        private static string encodeAttribute(string iValue)
        {
            if (iValue == null)
                return iValue;
            // Ampersands are replaced first so the entities added by the later replacements are
            // not escaped again; for example a"b&c becomes a&quot;b&amp;c. A null value is
            // returned as null.
            return iValue.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;")
                         .Replace("\"", "&quot;").Replace("'", "&#39;");
        }

    }
}
