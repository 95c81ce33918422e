/*
 * Draws a multi-value combo as a two-cell table: a read-only textarea showing the current text,
 * and an arrow image. When the dialog is enabled, the arrow gets mouse handlers, the page loads
 * PopupWindow.js and MVComboBox.js, and it calls initMVCombo on load with the allowed and current
 * values. When the dialog is disabled, only a disabled arrow icon is drawn. The field name from
 * iRenderer.getName ties together the script calls, the image name and the value posted back,
 * which translateMessage hands to the dialog's _internalSetText.
 */
using System;
using System.Text;
using com.quavanex.PPRNBJdialog.dialog;
using com.quavanex.catjdialog;
using com.quavanex.catjdialog.catjdghtml;
using com.quavanex.catjdialog.theme;
using com.quavanex.catjsystem;
namespace com.quavanex.PPRNBJdialog.component.html
{

	public class LCAMultiValueCombo_html:CATHTMLWidgetRenderer
	{
		public override void  render(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iDocumentWriter, CATDialog iDialog, CATRect iPosition)
		{

            LCAMultiValueCombo theMultipleChoice = (LCAMultiValueCombo)iDialog;
            // Icons come from the folder named "Theme_" plus the dialog's theme name:
            // ComboArrow.gif for the enabled arrow, ComboArrowH.gif on hover and ComboArrowD.gif
            // when disabled.
            String themeFolder = "Theme_" + CATTheme.getThemeName(theMultipleChoice);
            System.String name = iRenderer.getName(iDialog);

			String          text    =theMultipleChoice.getText();


			iDocumentWriter.write("<table BORDER=0 CELLPADDING=0 CELLSPACING=0><tr>" +
                                      "<td valign='top' align='left'");
            // Only a loose, horizontally justified position stretches the cell to full width. The
            // same test below also widens the textarea, so the two must change together.
            if (CATPosition.isLooseConstr(iPosition) && CATPosition.isHJust(iPosition))
				iDocumentWriter.write(" width='100%'");
			iDocumentWriter.writeln(">");
			iDocumentWriter.addIndent();
			
			iDocumentWriter.write("<textarea");
			iDocumentWriter.write(" class='MVCombo'");
			iDocumentWriter.write(" name=" + name);
			// Columns and rows come from the dialog's own width and height, not from iPosition.
			iDocumentWriter.write(" cols=" + theMultipleChoice.getWidth());
			iDocumentWriter.write(" rows=" + theMultipleChoice.getHeight());
			if (CATPosition.isLooseConstr(iPosition) && CATPosition.isHJust(iPosition))
				iDocumentWriter.write(" style='width: 100%;'");
			iDocumentWriter.write(" READONLY"                                   );
			iDocumentWriter.write(">"                                           );
			// The text is HTML-escaped, so angle brackets or quotes in the values cannot close the
			// textarea early.
			iDocumentWriter.write(encodeText(text)                             );
			iDocumentWriter.writeln("</textarea>");
			iDocumentWriter.removeIndent();
			iDocumentWriter.write("</td>" +
                                  "<td valign='top' align='left'");
			iDocumentWriter.write(">");
			iDocumentWriter.addIndent();
			
			System.String imageURI      = null;
            System.String imageOverURI = null;
            String jsCode = null;

            if (theMultipleChoice.getEnable())
            {
                imageURI = iRenderer.getIconURI(themeFolder + "/ComboArrow.gif");
                imageOverURI = iRenderer.getIconURI(themeFolder + "/ComboArrowH.gif");
                // When the dialog is disabled, jsCode stays null, and the code below then drops
                // the hand cursor and the mouse-down handler.
                jsCode = "touchMVCombo(event, '" + iDocumentWriter.getFormName() + "', '" + name + "');";
            }
            else
                imageURI = iRenderer.getIconURI(themeFolder + "/ComboArrowD.gif");

            iDocumentWriter.write("<img");
            // The image name is COMBO@ followed by the field name, which ties it to its textarea.
            iDocumentWriter.write(" name='COMBO@" + name + "'");
            iDocumentWriter.write(" border=0 hspace=0 vspace=1");
            iDocumentWriter.write(" UNSELECTABLE=on");
            iDocumentWriter.write(" src='"); iDocumentWriter.write(imageURI); iDocumentWriter.write("'");
            if (jsCode != null)
            {
                iDocumentWriter.write(" style='cursor:hand;'");
                iDocumentWriter.write(" onMouseDown=\""); iDocumentWriter.write(jsCode); iDocumentWriter.write("\"");
            }
            // imageOverURI is set only in the enabled branch, so a disabled arrow never swaps
            // images on hover.
            if (imageOverURI != null)
            {
                iDocumentWriter.write(" onMouseOver=\"this.src='" + imageOverURI + "';\"");
                iDocumentWriter.write(" onMouseOut=\"this.src='" + imageURI + "';\"");
            }
            iDocumentWriter.write(">");
            iDocumentWriter.removeIndent();
            iDocumentWriter.writeln("</td></tr></table>");

            if (theMultipleChoice.getEnable())
            {
                iDocumentWriter.includeScript("PopupWindow.js");
                iDocumentWriter.includeScript("MVComboBox.js");
                bool allowExclusion = false;

                // Builds the onLoad call. For example, allowed values {"a","b"} and null values
                // give initMVCombo('form', 'name', false, false, ['a', 'b'], [], false); with the
                // real form and field names in place of form and name. Each value goes through
                // CATUtilities.encodeToJsString before it is wrapped in single quotes.
                StringBuilder buffer = new StringBuilder("initMVCombo(");
                buffer.Append("'");
                buffer.Append(iDocumentWriter.getFormName());
                buffer.Append("', ");
                buffer.Append("'");
                buffer.Append(name);
                buffer.Append("', ");
                buffer.Append("false");
                buffer.Append(", ");
                buffer.Append("false");
                buffer.Append(", ");
                buffer.Append("[");
                System.String[] allowedValues = theMultipleChoice.getAllowedValues();
				for (int i = 0; i < allowedValues.Length; i ++) {
					if (i > 0) buffer.Append(", ");
					buffer.Append("'");
					buffer.Append(CATUtilities.encodeToJsString(allowedValues[i]));
					buffer.Append("'");
				}
                buffer.Append("], ");
                buffer.Append("[");
                System.String[] values = theMultipleChoice.getValues();
				// A null values array yields an empty list.
				for (int i = 0; values != null && i < values.Length; i ++) {
					if (i > 0) buffer.Append(", ");
					buffer.Append("'");
					buffer.Append(CATUtilities.encodeToJsString(values[i]));
					buffer.Append("'");
				}
                buffer.Append("], ");
                buffer.Append(allowExclusion ? "true" : "false");
                buffer.Append(");");

                iDocumentWriter.addBodyEventHandler("onLoad", buffer.ToString());
			}
		}
		
		public override void  translateMessage(CATNotificationList iNotifications, CATDialog iDialog, System.String iMessage, System.String iMessageEx)
		{
			LCAMultiValueCombo theMultipleChoice=(LCAMultiValueCombo)iDialog;
			// iMessage carries the textarea content posted back, and it is passed with the
			// notification list to the dialog.
			theMultipleChoice._internalSetText(iNotifications, iMessage);
		}

        public override CATSize computeSize(CATDialog iDialog)
        {
            // Fixed preferred size of 48 by 66, independent of the values.
            return new CATSize(48, 66);
        }

        private static String encodeText(String iText)
        {
            if (iText == null)
                return iText;
            return iText.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;")
                        .Replace("\"", "&quot;").Replace("'", "&#39;");
        }

	}
}
