/*
 * Lets an HTMLWriter dialog produce its own markup. render has the dialog write into a string
 * buffer and copies the result into the page, and translateMessage passes posted messages straight
 * back to that dialog. Both methods ignore dialogs of any other type.
 */
using System;
using com.quavanex.PPRNBJdialog.dialog;
using com.quavanex.catjdialog;
using com.quavanex.catjdialog.catjdghtml;

namespace com.quavanex.PPRNBJdialog.component.html
{
	public class HTMLWriter_html : CATHTMLWidgetRenderer
	{
		public override  void  render(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iWriter, CATDialog iDialog, CATRect iPosition)
		{
			if (debug)
			{
				System.Console.Out.WriteLine("HTMLWriter_html::render");
				System.Console.Out.WriteLine("- iDialog = " + iDialog);
			}
			
			if (!(iDialog is HTMLWriter))
				return ;
			
			HTMLWriter theWriter = (HTMLWriter) iDialog;
			// writeHTML writes into a java.io.StringWriter rather than the document writer, so the
			// markup is gathered into one string and emitted with a single writeln.
			java.io.StringWriter buffer = new java.io.StringWriter();
			
			theWriter.writeHTML(buffer);
			System.String html = buffer.ToString();
			
			if (debug)
			{
				System.Console.Out.WriteLine("html = [");
				System.Console.Out.WriteLine(html);
				System.Console.Out.WriteLine("]");
			}
			iWriter.writeln(html);
		}
		
		public override  void  translateMessage(CATNotificationList iNotifications, CATDialog iDialog, System.String iMessage, System.String iMessageEx)
		{
			if (debug)
			{
				System.Console.Out.WriteLine("HTMLWriter_html::translateMessage");
				System.Console.Out.WriteLine("- iDialog = " + iDialog);
			}
			
			if (!(iDialog is HTMLWriter))
				return ;
			
			HTMLWriter theWriter = (HTMLWriter) iDialog;
			theWriter.translateMessage(iNotifications, theWriter, iMessage, iMessageEx);
		}
		
		/// <summary>
		/// Set to true to trace each call and the generated markup to the console.
		/// </summary>
		private static bool debug = false;
	}
}
