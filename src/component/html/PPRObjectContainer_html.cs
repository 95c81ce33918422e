/*
 * Lists a container's objects as a one-column table inside a scrolling div. Each row has an
 * optional type icon and the object's name, both looked up through registry services with the
 * container's session. computeSize estimates the same rows from the theme font. render also
 * registers the renderer's onInternalChange for the container's content-refresh notification.
 */
using System;
using com.quavanex.PPRNBJdialog.dialog;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry;
using com.quavanex.PPRNBregistry.services.icon;
using com.quavanex.PPRNBregistry.services.naming;
using com.quavanex.catjdialog;
using com.quavanex.catjdialog.catjdghtml;
using com.quavanex.catjdialog.theme;
using com.quavanex.catjsystem;

namespace com.quavanex.PPRNBJdialog.component.html
{
    public  class PPRObjectContainer_html : CATHTMLWidgetRenderer
	{
		public override void  render(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iDocumentWriter, CATDialog iDialog, CATRect iPosition)
		{
			PPRObjectContainer container = (PPRObjectContainer) iDialog;
			CATSession session = container.getSession();
			
			CATTheme theme = CATHTMLTheme.getTheme(container);
			
			System.String myName  = iRenderer.getName(container);
			
			// The callback is registered on every render, with the renderer itself as the target
			// and no callback data.
			container.addCallback(CATPrivate._refreshContent, iRenderer, "onInternalChange", null);
			
			iDocumentWriter.write("<div id='DIV@");
			iDocumentWriter.write(myName);
			iDocumentWriter.write("' style='overflow:scroll;");
			iDocumentWriter.write(" width:100%;");
			iDocumentWriter.writeln("'>");
			iDocumentWriter.addIndent();
			
			iDocumentWriter.write("<table class=Table ");
			iDocumentWriter.writeln(" cellspacing=0 cellpadding=0 width='100%' height='100%'>");
			iDocumentWriter.addIndent();

            PortalUID[] objectList = container.getObjectList();
            // A null or empty list writes a single blank row; computeSize gives 30 by 18 for the
            // same case.
            if (objectList == null || objectList.Length == 0)
            {
				iDocumentWriter.writeln("<tr>" + "<td>&nbsp;</td>" + "</tr>");
				
			}
			else
			{
                for (int i = 0; i < objectList.Length; i++)
                {
                    // Rows alternate classes. Indexes 0, 2, ... use Table0Bis; indexes 1, 3, ...
                    // get Table0 followed by spaces, which end the unquoted attribute value, so
                    // the class is Table0.
                    bool highlight = ((i % 2) == 1);

                    string styleClass = "Table0" + ((!highlight)?"Bis":"   ");
                    iDocumentWriter.write("<tr><td class=" + styleClass + " nowrap>");
                    System.String iconName = PPRObjectIconServices.getIconName(session, objectList[i]);
                    // Without an icon name the cell gets a non-breaking space in place of the
                    // image, and the type name is not looked up.
                    if ((iconName == null) || (iconName.Length == 0))
                    {
                        iDocumentWriter.write("&nbsp;");
                    }
                    else
                    {
                        String typeName = PPRObjectNameServices.getTypeName(session, objectList[i]);

                        iDocumentWriter.write("<IMG border=0 align=absmiddle width=16");
                        // The title tooltip is added only for a non-empty type name, escaped for
                        // the single-quoted attribute.
                        if ((typeName != null) && (typeName.Length > 0))
                            iDocumentWriter.write(" title='" + encodeAttribute(typeName) + "'");
                        iDocumentWriter.write(" style='margin-right:5px'");
                        iDocumentWriter.write(" SRC='");
                        iDocumentWriter.write(iRenderer.getIconURI(iconName));
                        iDocumentWriter.write("'>");
                    }
                    string objectName = PPRObjectNameServices.getObjectName(session, objectList[i]);
                    iDocumentWriter.write(CATHTMLUtilities.encodeAsHTML(objectName, true));
                    iDocumentWriter.writeln("</td></tr>");
                }
			}
			
			// The two removeIndent calls undo the indents for the table and the div, in reverse
			// order.
			iDocumentWriter.removeIndent();
			iDocumentWriter.writeln("</table>");
			iDocumentWriter.removeIndent();
			iDocumentWriter.writeln("</div>");
		}
		
		public override void translateMessage(CATNotificationList iNotifications, CATDialog iDialog, System.String iMessage, System.String iMessageEx)
		{
		}

		private static string encodeAttribute(string iValue)
		{
			if (iValue == null)
				return iValue;
			// Ampersands go first so the entities added by the later replacements are not escaped
			// twice; null is returned unchanged.
			return iValue.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;")
			             .Replace("\"", "&quot;").Replace("'", "&#39;");
		}
		
				
		public override  CATSize computeSize(CATDialog iDialog)
		{
            PPRObjectContainer container = (PPRObjectContainer)iDialog;
            CATSession session = container.getSession();

            CATTheme theme = CATHTMLTheme.getTheme(container);

			PortalUID[] objectList = container.getObjectList();
			CATSize res = null;

            if (objectList == null || objectList.Length == 0)
            {
				res = new CATSize(30, 18);
			}
			else
			{
				// Extact the image + size of string length
				CATIFont font = theme.getFont("Font");
				
				int   width  = 0;
				int   height = 0;
                for (int i = 0; i < objectList.Length; i++)
                {
                    string objectName = PPRObjectNameServices.getObjectName(session, objectList[i]);
                    CATSize size = font.getStringDimension(objectName);
                    // Each row is at least 18 pixels high, and the width is the widest name plus
                    // 21 pixels (8+8+5). For example, names measuring 40x14 and 60x20 give a
                    // height of 18+20=38 and a width of max(61, 81)=81. render writes a
                    // 16-pixel-wide icon with a 5-pixel right margin before each name.
                    height = height + System.Math.Max(18, size.h);
					width = System.Math.Max(width, 8 + 8 + 5 + size.w);
				}
				
				res = new CATSize(width, height);
			}
			return res;
		}

	}
}
