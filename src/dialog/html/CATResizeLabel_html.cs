/*
 * Renders a label made of an optional heading wrapper, an optional post-back link, an optional
 * auto-resized image and an optional title, and measures the size it needs. render writes the tags
 * in nesting order and closes them in reverse, using the same hasLink and level checks on both
 * sides so the markup stays balanced. A click on the link posts "LINK" through a hidden input, and
 * translateMessage turns that into navigation on the label. computeSize adds the title text, the
 * padded image and the themed heading margins.
 */
using System;

using com.quavanex.catjdialog;
using com.quavanex.catjdialog.catjdghtml;
using com.quavanex.catjdialog.theme;

namespace com.quavanex.PPRNBJdialog.dialog.html
{

public class CATResizeLabel_html : CATHTMLWidgetRenderer {
    /// <summary>
    /// Pixel spacing written as the img hspace attribute; computeSize counts it on both sides, so a
    /// 32-pixel-wide image is measured as 40.
    /// </summary>
    private const int HSPACE = 4;

    public override void render(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iDocumentWriter, CATDialog iDialog, CATRect iPosition) {
        com.quavanex.PPRNBJdialog.dialog.CATResizeLabel lLabel = (com.quavanex.PPRNBJdialog.dialog.CATResizeLabel) iDialog;

        // Registered on every render, tying the label's "onInternalChange" notification for
        // _refreshTitle to this renderer.
        lLabel.addCallback(CATPrivate._refreshTitle, iRenderer, "onInternalChange", null);

        // Get the name of the widget
        String widgetName = iRenderer.getName(lLabel);
        // Supplies the resizeImage function that the img onload handler below calls.
        iDocumentWriter.includeScript("ResizeImage.js");
        
        // Handle the level: begin the heading section if needed
        int lLevel = lLabel.getLevel();
        // A positive level wraps the label in a heading, e.g. level 2 writes <h2> here and </h2>
        // at the end; zero or negative writes no heading.
        if (lLevel > 0) {
            iDocumentWriter.write("<h");
            iDocumentWriter.write(System.Convert.ToString(lLevel));
            iDocumentWriter.write(">");
        }
        
        // Obsolete: only here for settree compatibility
        if (lLabel.hasLink()) {
            // Post-back the hidden input..
            iDocumentWriter.addHiddenInput(widgetName,"");

            // specify the <A> href
            iDocumentWriter.write("<a class=ResizeLabel href=\"#\" "); 

            iDocumentWriter.write(" name='"+widgetName+"'");

            // The click stores "LINK" in the hidden input named after the widget and submits the
            // form; translateMessage then turns that value into navigation.
            iDocumentWriter.write(" onClick=\"submitHidden('" +widgetName + "','LINK','" +
                                  iDocumentWriter.getFormName()+"');\"");
            
            if (lLabel.getTooltip() != null) {
                iDocumentWriter.write(" title='");
                iDocumentWriter.write(CATHTMLUtilities.encodeAsHTML(lLabel.getTooltip(), false));
                iDocumentWriter.write("'");
            }
            iDocumentWriter.writeln(">");
        }
        
        
        // Processes the image
        if (lLabel.hasImage()) {
            // specify the <IMG> src
            iDocumentWriter.write("<img border=0"); 
            iDocumentWriter.write(" hspace=" + HSPACE);
            iDocumentWriter.write(" name='IMGResize@" + widgetName + "'");
            iDocumentWriter.write(" src='"+iRenderer.getIconURI(lLabel.getImage())+"'");
            // The image starts hidden, and resizeImage receives the label's maximum width and
            // height so it can fit the image once it has loaded.
            iDocumentWriter.write(" onload=\"resizeImage(this, "+lLabel.getMaxWidth()+", " + lLabel.getMaxHeight()+")\" style=\"visibility:hidden;\"");

            if (lLabel.getTooltip() != null) {
                iDocumentWriter.write(" title='");
                iDocumentWriter.write(CATHTMLUtilities.encodeAsHTML(lLabel.getTooltip(), false));
                iDocumentWriter.write("'");
            }
            iDocumentWriter.write(">");
        }
        
        // Write the optionnal label
        if (lLabel.hasTitle())
            iDocumentWriter.write(CATHTMLDocumentWriter.encodeAsHTML(lLabel.getTitle(), true));

        // Closes the anchor opened above; both places test hasLink, so the tags stay paired.
        if (lLabel.hasLink()) {
            iDocumentWriter.write("</a>");
        }
        
        
        // Close associated <h#> tag
        if (lLevel > 0) {
            iDocumentWriter.write("</h");
            iDocumentWriter.write(System.Convert.ToString(lLevel));
            iDocumentWriter.write(">");
        }
    }
    
    /// <summary>
    /// Only the "LINK" value sent by the anchor's click is acted on; every other message is
    /// ignored.
    /// </summary>
    public override void translateMessage(CATNotificationList iNotifications, CATDialog iDialog, String iMessage, String iMessageEx) {
        // Obsolete: only here for settree compatibility
        if (iMessage.Equals("LINK"))
            ((CATResizeLabel)iDialog)._internalNavigate(iNotifications);
    }
    
    public override CATSize computeSize(CATDialog iDialog) {
        com.quavanex.PPRNBJdialog.dialog.CATResizeLabel lLabel = (com.quavanex.PPRNBJdialog.dialog.CATResizeLabel) iDialog;

        CATSize lCurrentSize = new CATSize(0,0);

        CATTheme lTheme = CATHTMLTheme.getTheme(iDialog);

        // non-governed level Label
        int lLevel = lLabel.getLevel();

        CATSize lImageSize;
        if (lLabel.hasImage()) {
            // The theme's image size is widened by 2 * HSPACE to match the hspace padding written
            // by render.
            lImageSize = CATHTMLTheme.getImageSize(lLabel.getImage());
            lImageSize.w += (2 * HSPACE);
        } else
            lImageSize = new CATSize(0,0);
        
        // Process the String length
        if (lLabel.hasTitle()) {
            // Level 0 or below uses the theme key "Font"; otherwise the heading font is used, e.g.
            // level 2 reads "Heading2.Font".
            CATIFont lFont = lTheme.getFont((lLevel <= 0)?"Font":"Heading"+lLevel+".Font");

            lCurrentSize = lFont.getStringDimension(lLabel.getTitle());
        }
        
        // Computes the Size taking into account the image
        lCurrentSize.w += lImageSize.w;
        // Widths add while the height takes the taller part, e.g. a 100x14 title plus a 32x32
        // image (40 wide with padding) gives 140x32 before margins.
        lCurrentSize.h  = Math.Max(lCurrentSize.h, lImageSize.h);

        // Take into account top and bottom margins
        lCurrentSize.h += lTheme.getInteger("Heading"+lLevel+".Margin-top");
        lCurrentSize.h += lTheme.getInteger("Heading"+lLevel+".Margin-bottom");

        // The margin keys are read even at level 0 or below, so "Heading0.Margin-top" and
        // "Heading0.Margin-bottom" also apply to plain labels.
        return lCurrentSize;
    }
}
} // End namespace
