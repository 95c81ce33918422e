/*
 * Renders a portal dialog as an HTML frameset with a banner row on top, an optional footer row at
 * the bottom, and a middle row holding a column of starter frames beside the work area. render
 * first measures each starter area and the header, then writes nested FRAMESET markup whose row
 * and column sizes come from those measurements. Each child frame gets one of the nested style
 * managers, which set the body class of that frame's own document when the frame itself is
 * rendered. The first starter frame also gets collapse and expand controls, and the work area is
 * handed to the renderer to draw its own frames in place.
 */
using System;
using com.ms.vjsharp.lang;
using com.quavanex.PPRNBregistry;
using com.quavanex.catjdialog;
using com.quavanex.catjdialog.catjdghtml;
using com.quavanex.catjdialog.catjdghtml.impl;
using com.quavanex.catjdialog.theme;
using com.quavanex.catjsystem;

namespace com.quavanex.PPRNBJdialog.portal.html
{
    public class LCAPortal_html : CATHTMLWidgetRenderer
    {
        override public void  renderDocumentRoot(CATHTMLRenderer iRenderer, CATHTMLRootDef iRootDef, CATDialog iRootDialog, CATRect iPosition)
        {
            iRootDef.setType(1);
        }
        
        /// <summary>
        /// Padding added to each measured starter size before it feeds the column width and the row
        /// percentages.
        /// </summary>
        private const int HGAP = 5;
        private const int VGAP = 10;

        /// <summary>
        /// Lower bound on the starter column width, kept even when every starter measures narrower.
        /// </summary>
        private const int MIN_STARTER_WIDTH = 200;

        override public void  render(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iDocumentWriter, CATDialog iDialog, CATRect iPosition)
        {
            LCAPortal portal = (LCAPortal) iDialog;
            CATTheme theme = CATHTMLTheme.getTheme(iDialog);
            
            iDocumentWriter.writeInHeader("<title>");
            iDocumentWriter.writeInHeader(portal.getTitle());
            iDocumentWriter.writeInHeader("</title>\n");
            
            int nbStarters = portal.countStarterAreas();
            CATSize[] starterSizes = new CATSize[nbStarters];

            // maxWidth is the widest padded starter, but maxHeight is the sum of padded heights,
            // not the largest. For example, starters 90 and 190 high become 100 and 200, so
            // maxHeight is 300.
            int maxWidth = MIN_STARTER_WIDTH;
            int maxHeight = 0;
            for (int i = 0 ; i < nbStarters ; i++)
            {
                starterSizes[i] = getSize(portal.getStarterArea(i));
                starterSizes[i].w += HGAP;
                starterSizes[i].h += VGAP;
                maxHeight+= starterSizes[i].h;
                if (starterSizes[i].w > maxWidth)
                    maxWidth = starterSizes[i].w;
            }
            CATSize headerSize = getSize(portal.getHeader());
            
            // The footer is optional and found by child name; footerSize stays null without it and
            // is read only under the same null check.
            CATDialog footer = portal.getChild("Footer");
            CATSize footerSize = (footer!=null) ? getSize(footer) : null;


            // The banner row gets 5 extra pixels over its measured height.
            headerSize.h += 5;
            
            // Outer rows are banner, middle and optional footer. A 40-high header and a 30-high
            // footer give rows='45,*,30'; with no footer it is rows='45,*'.
            iDocumentWriter.write("<FRAMESET rows='");
            iDocumentWriter.write(StringImpl.valueOf(headerSize.h));
            iDocumentWriter.write(",*");
            if (footer!=null)
            {
                iDocumentWriter.write(",");
                 iDocumentWriter.write(StringImpl.valueOf(footerSize.h));   
            }
            iDocumentWriter.writeln("' framespacing=0 border=0 >");
            
            /// header
            {
                CATJdgFrameImpl header = CATJdgFrameImpl.renderFrameForWidget(iRenderer, iDocumentWriter, portal.getHeader(), "frameborder=0 noresize scrolling=no", "Banner");
                header.setStyleManager(new BodyClassStyleManager("Portal_Banner"));
            }


            // With no starters no column frameset is written, and the work area fills the middle
            // row directly. Otherwise the starter column takes maxWidth, e.g. cols='250,*' when
            // the widest padded starter is 250.
            if (nbStarters > 0)
            {
                iDocumentWriter.write("  <FRAMESET id='FSCOLLAPSE' cols='");
                iDocumentWriter.write(StringImpl.valueOf(maxWidth));
                iDocumentWriter.writeln(",*' framespacing=4 border=4 bordercolor='" + theme.getColor("Portal.Vertical.Sep").getName() +"'>");
                
                {
                    // A nested row frameset is needed only for two or more starters. Each starter
                    // but the last gets its integer percentage of maxHeight, and the last takes
                    // '*'. With heights 100 and 200 out of 300 this writes rows='33%,*'.
                    if (nbStarters > 1)
                    {
                        iDocumentWriter.write("    <FRAMESET rows='");
                        for (int i = 0 ; i < nbStarters-1; i++)
                        {
                            String height = StringImpl.valueOf((100*starterSizes[i].h)/maxHeight);
                            iDocumentWriter.write(height);
                            iDocumentWriter.write("%,");
                        }
                        iDocumentWriter.writeln("*' framespacing=2 border=2 bordercolor='" + theme.getColor("Portal.Starters.Sep").getName() +"'>");
                    }
                    for (int i = 0 ; i < nbStarters; i++)
                    {
                        CATDialog area = portal.getStarterArea(i);
                        CATJdgFrameImpl frame = CATJdgFrameImpl.renderFrameForWidget(iRenderer, iDocumentWriter, area, "scrolling=no frameborder=0", "Starter" + i);
                        // Only the first starter frame carries the collapse and expand controls;
                        // the others get only a body class and theme background.
                        if (i==0)
                            frame.setStyleManager(new CollapseStyleManager("Portal_Starter_"+i));
                        else
                            frame.setStyleManager(new TransparentStyleManager("Portal_Starter_"+i));
                    }
                    if (nbStarters > 1)
                        iDocumentWriter.writeln("    </FRAMESET>");
                }
            }

            /// WorkArea
            iRenderer.render(iDocumentWriter, portal.getWorkArea(), null);

            // The close tag uses the same condition as the opening tag above, so the frameset
            // markup stays balanced.
            if (nbStarters > 0)
                iDocumentWriter.writeln("  </FRAMESET>");

            
            /// footer
            {
                 if (footer!=null)
                 {
                    CATJdgFrameImpl footerFrame = CATJdgFrameImpl.renderFrameForWidget(iRenderer, iDocumentWriter, footer, "frameborder=0 noresize scrolling=no", "Footer");
                    // The footer reuses the banner's body class.
                    footerFrame.setStyleManager(new BodyClassStyleManager("Portal_Banner"));
                 }
            }
            
            iDocumentWriter.writeln("</FRAMESET>");
        }

        override public void  translateMessage(CATNotificationList iNotifications, CATDialog iDialog, String iMessage, String iMessageEx)
        {
        }

        public override CATSize computeSize(CATDialog iDialog)
        {
            return new CATSize(0, 0);
        }
        
        /// <summary>
        /// Sets only the body class of the frame's document.
        /// </summary>
        public class BodyClassStyleManager : CATIFrameStyleManager
        {
            String _class;
            public BodyClassStyleManager(String iClass)
            {
                _class = iClass;
            }

            virtual public void  renderFrameRoot(CATDialog iRoot, CATHTMLRenderer iRenderer, CATDocWriterImpl iWriter, String iPathInfo, java.util.Hashtable iParams)
            {
                iWriter.setBodyClass(_class);
            }
        }

        
        /// <summary>
        /// Sets the body class and takes its background color from a theme key derived from that
        /// class.
        /// </summary>
        public class TransparentStyleManager : CATIFrameStyleManager
        {
            String _class;
            public TransparentStyleManager(String iClass)
            {
                _class = iClass;
            }
            
            virtual public CATIColor getBgColor(CATTheme theme)
            {
                // Underscores in the class become dots, so "Portal_Starter_1" reads the theme
                // color "Portal.Starter.1.Background".
                CATIColor bgcolorbase = theme.getColor(StringImpl.replace(_class, '_', '.') + ".Background");
                return bgcolorbase;
            }

            virtual public void  renderFrameRoot(CATDialog iRoot, CATHTMLRenderer iRenderer, CATDocWriterImpl iWriter, String iPathInfo, java.util.Hashtable iParams)
            {
                iWriter.setBodyClass(_class);
            }
        }
        
        /// <summary>
        /// Adds collapse and expand controls to the frame on top of the transparent styling.
        /// </summary>
        public class CollapseStyleManager : TransparentStyleManager
        {
            public CollapseStyleManager(String iClass) : base(iClass)
            {
            }
            
            /// <summary>
            /// The base call sets the body class first. Two absolutely positioned divs follow: a
            /// visible collapse button at top right that calls JdgCollapse_collapse, and a hidden
            /// full-height expand strip that calls JdgCollapse_expand. Each image swaps to its
            /// hover icon on mouse over and back on mouse out.
            /// </summary>
            override public void  renderFrameRoot(CATDialog iRoot, CATHTMLRenderer iRenderer, CATDocWriterImpl iWriter, String iPathInfo, java.util.Hashtable iParams)
            {
                base.renderFrameRoot(iRoot, iRenderer, iWriter, iPathInfo, iParams);
                iWriter.includeScript("FSCollapser.js");
                
                String leftIcon = iRenderer.getIconURI("CollapseLeft.gif");
                String leftOvIcon = iRenderer.getIconURI("CollapseLeftH.gif");
                
                String rightIcon = iRenderer.getIconURI("CollapseRight.gif");
                String rightOvIcon = iRenderer.getIconURI("CollapseRightH.gif");
                
                iWriter.write("<div id='CollapseDiv' style='position:absolute;width:");
                iWriter.write("15px;");
                iWriter.write("top:0;right:0;visibility:visible;z-index:100;'>");
                iWriter.write("<img style='margin-top: 5; margin-right: 2;' align=right border=0  src='");
                iWriter.write(leftIcon);
                iWriter.write("' onClick='JdgCollapse_collapse(event);' onMouseOver=\"this.src='");
                iWriter.write(leftOvIcon);
                iWriter.write("';\" onMouseOut=\"this.src='");
                iWriter.write(leftIcon);
                iWriter.write("';\">");
                iWriter.writeln("</div>");

                
                com.quavanex.catjdialog.theme.CATTheme theme = com.quavanex.catjdialog.catjdghtml.CATHTMLTheme.getTheme(iRoot);
                // getBgColor is virtual, so the expand strip gets the background for this frame's
                // own class.
                com.quavanex.catjdialog.theme.CATIColor bgcolor = getBgColor(theme);

                iWriter.write("<div id='ExpandDiv' style='background-color:");
                iWriter.write(bgcolor.getName());
                iWriter.write(";position:absolute;height:100%;visibility:hidden;z-index:100;'>");
                iWriter.write("<img style='margin-top: 5; margin-left: 2; margin-right: 2;' align=left border=0  src='");
                iWriter.write(rightIcon);
                iWriter.write("' onClick='JdgCollapse_expand(event);' onMouseOver=\"this.src='");
                iWriter.write(rightOvIcon);
                iWriter.write("';\" onMouseOut=\"this.src='");
                iWriter.write(rightIcon);
                iWriter.write("';\">");
                iWriter.writeln("</div>");
            }
        }
        
        /// <summary>
        /// Sets the body class and, when a group suffix is given, also links an extra theme
        /// stylesheet.
        /// </summary>
        public class OverloadStyleManager : CATIFrameStyleManager
        {
            String _class;
            String _groupSuffix;
            public OverloadStyleManager(String iClass, String iGroupSuffix)
            {
                _class = iClass;
                _groupSuffix = iGroupSuffix;
            }
            virtual public void  renderFrameRoot(CATDialog iRoot, CATHTMLRenderer iRenderer, CATDocWriterImpl iWriter, String iPathInfo, java.util.Hashtable iParams)
            {
                if (_groupSuffix != null)
                {
                    // The URL is the css servlet URI, a slash, the session's theme name, then
                    // "?Suffix=" and the suffix. The link is written as a script block under the
                    // key "CSS_OL".
                    String themeCssURL = CATServletManager.getURI(iRoot.getSession(), "css") + "/" + CATTheme.getThemeName(iRoot.getSession())+ "?Suffix="+_groupSuffix;
                    String style = "<link rel='stylesheet' type='text/css' href='" + themeCssURL + "'>\n";
                    iWriter.writeScript("CSS_OL",style);
                }

                iWriter.setBodyClass(_class);
            }
        }
    }
}
