/*
 * Renders a work area as a two-row frameset, with the persistent area above and the transient area
 * below, each in a frame with the "StdFrame" body class. The rows split evenly when the transient
 * area has children; otherwise the transient row gets zero height. When the transient area is
 * empty, a callback is also registered on it with its frame as target and "onInternalChange" as
 * the name. renderWorkAreaScript is a static helper called for one of the two command containers.
 * It emits WorkArea.js plus global script variables for icons, minimum sizes and the container's
 * row, and optionally a maximize/restore button, for the client script to use.
 */
using System;
using com.ms.vjsharp.lang;
using com.quavanex.PPRNBregistry;
using com.quavanex.catjdialog;
using com.quavanex.catjdialog.catjdghtml;
using com.quavanex.catjdialog.catjdghtml.impl;
using com.quavanex.catjdialog.theme;
using com.quavanex.catjsystem;
using StringBuffer = java.lang.StringBuffer;

namespace com.quavanex.PPRNBJdialog.portal.html
{
    public class LCAWorkArea_html : CATHTMLWidgetRenderer
    {

        override public void  renderDocumentRoot(CATHTMLRenderer iRenderer, CATHTMLRootDef iRootDef, CATDialog iRootDialog, CATRect iPosition)
        {
            iRootDef.setType(1);
        }
        
        override public void  render(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iDocumentWriter, CATDialog iDialog, CATRect iPosition)
        {
            LCAWorkArea workArea = (LCAWorkArea) iDialog;
            CATTheme theme = CATHTMLTheme.getTheme(iDialog);
            
            iDocumentWriter.write("<FRAMESET id='WorkAreaFS'");
            
            // The split is fixed at 50, giving rows='50%,50%' with a visible 4-pixel separator.
            if (CATPrivate.countChildren(workArea.getTransientArea()) > 0)
            {
                int ratio = 50;
                iDocumentWriter.write(" rows='" + ratio + "%," + (100 - ratio) + "%'");
                iDocumentWriter.write(" framespacing=4 border=4");
            }
            else
            {
                // The transient row is hidden with zero height and zero frame spacing while it has
                // no children.
                iDocumentWriter.write(" rows='100%,0'");
                iDocumentWriter.write(" framespacing=0 border=4");
            }
            iDocumentWriter.write(" bordercolor='");
            iDocumentWriter.write(theme.getColor("Portal.WorkArea.Sep").getName());
            iDocumentWriter.write("'");
            iDocumentWriter.writeln(">");
            
            // Frames are named after their areas; renderWorkAreaScript writes these same names as
            // WA_OTHER_NAME.
            CATJdgFrameImpl pframe = CATJdgFrameImpl.renderFrameForWidget(iRenderer, iDocumentWriter,
            workArea.getPersistentArea(), 
            "scrolling=no frameborder=1 style='border-style: solid; border-width: 0;'",
            workArea.getPersistentArea().getName());
            pframe.setStyleManager(new LCAPortal_html.BodyClassStyleManager("StdFrame"));
            
            CATJdgFrameImpl tframe = CATJdgFrameImpl.renderFrameForWidget(iRenderer, iDocumentWriter,
            workArea.getTransientArea(), 
            "scrolling=no frameborder=1 style='border-style: solid; border-width: 0;'",
            workArea.getTransientArea().getName());
            tframe.setStyleManager(new LCAPortal_html.BodyClassStyleManager("StdFrame"));
            
            
            // The callback is registered only when the transient area is empty at render time.
            if (CATPrivate.countChildren(workArea.getTransientArea()) == 0)
            {
                workArea.getTransientArea().addCallback(CATPrivate._refreshSelection, 
                    tframe, "onInternalChange", null);
            }
            
            iDocumentWriter.writeln("</FRAMESET>");
        }
        

        override public void  translateMessage(CATNotificationList iNotifications, CATDialog iDialog, String iMessage, String iMessageEx)
        {
        }
        
        /// <summary>
        /// These values are written into the page script as WA_MIN_HEIGHT and WA_MIN_PERCENT.
        /// </summary>
        private static int WA_MIN_HEIGHT;
        private static int WA_MIN_PERCENT;

        /// <summary>
        /// The container's parent is cast to LCAWorkArea, so this must be called for a container
        /// whose direct parent is a work area.
        /// </summary>
        public static void  renderWorkAreaScript(bool iRenderIcons, CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iDocumentWriter, LCACommandContainer container)
        {
            LCAWorkArea workArea = (LCAWorkArea) container.getParent();
            
            String name = iRenderer.getName(workArea);
            String containerName = iRenderer.getName(container);
            
            // Icons come from a theme-named folder; a theme called "Blue" gives
            // "Theme_Blue/PortletMax.gif".
            String theme = "Theme_" + CATTheme.getThemeName(container);
            String iconMaximizeURL = iRenderer.getIconURI(theme + "/PortletMax.gif");
            String iconRestoreURL = iRenderer.getIconURI(theme + "/PortletRestore.gif");
            
            iDocumentWriter.includeScript("WorkArea.js");
            
            StringBuffer buffer = new StringBuffer("<script type=\"text/javascript\">\n");
            buffer.append("WA_MAXIMIZE_ICON_URL='");
            buffer.append(iconMaximizeURL);
            buffer.append("';\n");
            buffer.append("WA_RESTORE_ICON_URL='");
            buffer.append(iconRestoreURL);
            buffer.append("';\n");
            buffer.append("WA_MIN_PERCENT=");
            buffer.append(StringImpl.valueOf(WA_MIN_PERCENT));
            buffer.append(";\n");
            buffer.append("WA_MIN_HEIGHT=");
            buffer.append(StringImpl.valueOf(WA_MIN_HEIGHT)) ;
            buffer.append(";\n");
            
            // WA_INDEX is 1 for the persistent (top) row and 2 for the transient one.
            // WA_OTHER_NAME always names the opposite row.
            if (container == workArea.getPersistentArea())
            {
                buffer.append("WA_INDEX=1;\n");
                buffer.append("WA_OTHER_NAME='");
                buffer.append(workArea.getTransientArea().getName());
                buffer.append("';\n");
            }
            else
            {
                buffer.append("WA_INDEX=2;\n");
                buffer.append("WA_OTHER_NAME='");
                buffer.append(workArea.getPersistentArea().getName());
                buffer.append("';\n");
            }

            // WA_PREFERED_HEIGHT is written only while the container has an active command, using
            // the height the renderer measures for it.
            if (container.getActiveCommand() == null)
            {
            }
            else
            {
                buffer.append("WA_PREFERED_HEIGHT=");
                buffer.append(StringImpl.valueOf(iRenderer.getSize(container).h));
                buffer.append(";\n");
            }
            buffer.append("</script>\n");
            // The whole block is registered as a script under the key "WAInit".
            iDocumentWriter.writeScript("WAInit", buffer.ToString());
            
            // A visibility value stored in the session under the container path plus "@VISIBILITY"
            // is used once. It is removed as soon as it is read and passed unquoted as the third
            // argument of wa_setVisibility on page load.
            String visibility = (String) container.getSession().getProperty(container.getPath() + "@VISIBILITY");
            if (visibility != null)
            {
                container.getSession().removeProperty(container.getPath() + "@VISIBILITY");
                iDocumentWriter.addBodyEventHandler("onLoad", 
                    "wa_setVisibility('" + iDocumentWriter.getFormName() + "', '" + 
                    containerName + "', " + visibility + ");");
            }

            // The button starts with the restore icon and uses the key "MAXMIN@" plus the
            // container name. A second onLoad handler calls wa_updateIcon for this container.
            if (iRenderIcons)
            {
                String eventHandler = "wa_maximizeOrRestore('" + iDocumentWriter.getFormName() + "', '" + containerName + "', event);";
                CATMessageCatalog messageCatalog = container.getSession().getMessageCatalog();
                String tooltip = messageCatalog.get("CATCmdContainerTooltips", "MaximizeRestore");
                String trueKey = "MAXMIN@" + containerName;
                CATButton_html.renderClickImage(iRenderer, iDocumentWriter, iconRestoreURL, null, trueKey, eventHandler, false, tooltip, true); 
            
                iDocumentWriter.addBodyEventHandler("onLoad",  
                    "wa_updateIcon('" + iDocumentWriter.getFormName() + "', '" + containerName + "');");
            }
        }

        public override CATSize computeSize(CATDialog iDialog)
        {
            return new CATSize(0, 0);
        }
    }        
}
