/*
 * Renders a CATComboBoxExt as a one-row table holding a text input and an arrow image, and when
 * the combo is enabled it also registers an onLoad call to initComboExt that carries the form
 * name, field name, flags, item list and selection index. If an item translator is set, the raw
 * selection is posted in a hidden "&Tag" input and the field shows the translated label.
 * translateMessage then accepts only the "Tag" message as the new selection. computeSize estimates
 * the widget size from a run of 'X' characters measured in the theme font.
 */
using System;
using java.util;
using com.quavanex.catjdialog;
using com.quavanex.catjdialog.catjdghtml;
using com.quavanex.catjdialog.theme;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBJdialog.component;

namespace com.quavanex.PPRNBJdialog.component.html
{
  /** @private **/
  public class CATComboBoxExt_html : CATHTMLWidgetRenderer
  {
    public override void render(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iDocumentWriter, CATDialog iDialog, CATRect iPosition)
    {
      CATComboBoxExt LlComboBox = (CATComboBoxExt)iDialog;
      string LlThemeName = "Theme_" + CATTheme.getThemeName(LlComboBox);
      string LlSelection = LlComboBox.getSelection();
      if (LlSelection == null)
        LlSelection = "";
      string LlName = iRenderer.getName(iDialog);

      // For a loose, horizontally justified position, an empty table with the width from
      // computeSize is written ahead of the combo table, whose input is then given width 100%.
      if (CATPosition.isLooseConstr(iPosition) && CATPosition.isHJust(iPosition))
      {
        // calcul taille du widget
        iDocumentWriter.write("<TABLE border=0 cellpadding=0 cellspacing=0 height=0 width=");
        iDocumentWriter.write(Convert.ToString(computeSize(LlComboBox).w));
        iDocumentWriter.write("></TABLE>");
      }

      if (LlComboBox.getItemTranslator() != null)
      {
        // The hidden input must be written before LlSelection is replaced by its translated label,
        // because it has to carry the untranslated value that translateMessage later receives with
        // the "Tag" extension.
        iDocumentWriter.addHiddenInput(LlName + "&Tag", LlSelection);
        LlSelection = LlComboBox.getItemTranslator().translate(LlComboBox,LlSelection);
      }

      // texte + fleche
      iDocumentWriter.write("<table BORDER=0 CELLPADDING=0 CELLSPACING=0><tr><td");
      if (CATPosition.isLooseConstr(iPosition) && CATPosition.isHJust(iPosition))
        iDocumentWriter.write(" width='100%'");
      iDocumentWriter.write(">");

      iDocumentWriter.write("<input");
      iDocumentWriter.write(" type=text");
      iDocumentWriter.write(" name=");
      iDocumentWriter.write(LlName);
      iDocumentWriter.write(" class=Combo");

      // degeulasse mais ça marche partout
      if (!LlComboBox.getEnable())
        iDocumentWriter.write(" DISABLED=true");
      else if (LlComboBox.getEditable())
      {
        // Pressing Return triggers activation only when a callback is registered on the
        // combo-activated notification.
        if (LlComboBox.hasCallback(LlComboBox.getComboActivatedNotification()))
          iDocumentWriter.write(" onKeyPress='activateButtonOnReturn(event);'");

        iDocumentWriter.write(" onMouseDown='hideComboExt()'");
      }
      else
      {
        // A non-editable field is read-only, and a mouse press on it goes to touchComboExt instead
        // of placing a text cursor.
        iDocumentWriter.write(" READONLY");
        iDocumentWriter.write(" UNSELECTABLE=on");
        iDocumentWriter.write(" onMouseDown='touchComboExt(event);'");
      }

      iDocumentWriter.write(" maxlength=10000");	// §§ HACK pour contourner un petit bug MSIE 4

      iDocumentWriter.write(" style='");
      // With a fixed or non-justified position, the input is given the position width minus 22,
      // leaving room for the arrow cell. For example, w=150 writes "width: 128;".
      if (CATPosition.isLooseConstr(iPosition))
        if (CATPosition.isHJust(iPosition))
          iDocumentWriter.write("width: 100%;");
        else
        {
          iDocumentWriter.write("width: ");
          iDocumentWriter.write (Convert.ToString(iPosition.w - 22));
          iDocumentWriter.write (";");
        }
      else
      {
        iDocumentWriter.write("width: ");
        iDocumentWriter.write (Convert.ToString(iPosition.w - 22));
        iDocumentWriter.write (";");
      }
      if (!LlComboBox.getEnable() || !LlComboBox.getEditable()) 
        iDocumentWriter.write("cursor:default;");
      iDocumentWriter.write("'");

      iDocumentWriter.write(" value='");
      iDocumentWriter.write(CATHTMLUtilities.encodeAsHTMLValue(LlSelection));
      iDocumentWriter.write("'");

      iDocumentWriter.write(">");

      iDocumentWriter.write("</td><td>");	// fin de la zone de texte

      string LlArrow=null;
      string LlArrowRo=null;
      string LlOnMouseDown=null;
      // An enabled combo gets normal and hover arrow icons plus a mouse-down handler. A disabled
      // combo gets only the disabled icon, so LlArrowRo and LlOnMouseDown stay null and no
      // handlers are written for the image.
      if (LlComboBox.getEnable()) {
        LlArrow = iRenderer.getIconURI(LlThemeName + "/ComboArrow.gif");
        LlArrowRo = iRenderer.getIconURI(LlThemeName + "/ComboArrowH.gif");
        LlOnMouseDown = "touchComboExt(event, '" + iDocumentWriter.getFormName()
			      + "', '" + LlName + "');";
     } else {
        LlArrow = iRenderer.getIconURI(LlThemeName + "/ComboArrowD.gif");
     }

       iDocumentWriter.write("<img");
      iDocumentWriter.write(" name='COMBO@");
      iDocumentWriter.write(LlName);
      iDocumentWriter.write("'");
      iDocumentWriter.write(" border=0 hspace=0 vspace=0");
      iDocumentWriter.write(" UNSELECTABLE=on");
      iDocumentWriter.write(" src='");
      iDocumentWriter.write(LlArrow);
      iDocumentWriter.write("'");
      if (LlOnMouseDown != null) {
        iDocumentWriter.write(" style='cursor:hand;'");
        iDocumentWriter.write(" onMouseDown=\"");
        iDocumentWriter.write(LlOnMouseDown);
        iDocumentWriter.write("\"");
      }
      if (LlArrowRo != null) {
        iDocumentWriter.write(" onMouseOver=\"this.src='"+LlArrowRo+"';\"");
        iDocumentWriter.write(" onMouseOut=\"this.src='"+LlArrow+"';\"");
      }
      iDocumentWriter.write(">");
      iDocumentWriter.write("</td></tr></table>");

      // The scripts and the init call are emitted only for an enabled combo, so a disabled one
      // renders as static markup.
      if (LlComboBox.getEnable()) {
        iDocumentWriter.includeScript("PopupWindow.js");
        iDocumentWriter.includeScript("ComboBoxExt.js");
        java.lang.StringBuffer LlInitScript = new java.lang.StringBuffer("initComboExt(");
        bool LlForceActivation = false;
        // A non-editable combo with an activation callback is flagged for forced activation,
        // because the user can change it only by picking an item.
        if (!LlComboBox.getEditable() && LlComboBox.hasCallback(LlComboBox.getComboActivatedNotification()))
          LlForceActivation = true;
        LlInitScript.append("'");
        LlInitScript.append(iDocumentWriter.getFormName());
        LlInitScript.append("', ");
        LlInitScript.append("'");
        LlInitScript.append(LlName);
        LlInitScript.append("', ");
        LlInitScript.append(LlComboBox.getEditable() ? "true" : "false");
        LlInitScript.append(", ");
        LlInitScript.append(LlComboBox.getItemTranslator() != null);
        LlInitScript.append(", ");

        // With a translator, each item adds two entries to the array, the raw text followed by its
        // translation. For example, items "a" and "b" translated to "A" and "B" give ['a', 'A',
        // 'b', 'B'].
        LlInitScript.append("[");
        bool LlFirst = true;
        for (Enumeration LlEnumeration = LlComboBox.getItems(); LlEnumeration.hasMoreElements();)
        {
          string LlText = (string)LlEnumeration.nextElement();
          if (LlFirst)
            LlFirst = false;
        else
          LlInitScript.append(", ");

          LlInitScript.append("'");
          LlInitScript.append(CATUtilities.encodeToJsString(LlText));
          LlInitScript.append("'");
          if (LlComboBox.getItemTranslator() != null) {
            LlInitScript.append(", ");
            LlInitScript.append("'");
            LlInitScript.append(CATUtilities.encodeToJsString(LlComboBox.getItemTranslator().translate(LlComboBox,LlText)));
            LlInitScript.append("'");
          }
        }
        LlInitScript.append("], ");
        LlInitScript.append(LlComboBox.getSelectionIndex());
        LlInitScript.append(", ");
        LlInitScript.append(LlForceActivation ? "true" : "false");
        LlInitScript.append(");");

        iDocumentWriter.addBodyEventHandler("onLoad", LlInitScript.ToString());
      }
    } // render

    public override void translateMessage(CATNotificationList iNotifications, CATDialog iDialog, string iMessage, string iMessageEx)
    {
      CATComboBoxExt LlCombo = (CATComboBoxExt)iDialog;

      // With a translator, only messages whose extension is "Tag" change the selection, so the
      // translated text posted under the plain name is ignored. Without a translator, the posted
      // text is used directly.
      if (LlCombo.getItemTranslator() != null) {
        if ((iMessageEx != null) && iMessageEx.Equals("Tag"))
          LlCombo._internalSetSelection(iNotifications, iMessage);
      } else
        LlCombo._internalSetSelection(iNotifications, iMessage);
    }

    public override CATSize computeSize(CATDialog iDialog)
    {
      CATComboBoxExt LlComboBox = (CATComboBoxExt)iDialog;
      int LlWidth=LlComboBox.getWidth();
      int LlHeight=LlComboBox.getHeight();

      CATTheme LlTheme=CATHTMLTheme.getTheme(iDialog);
      CATIFont LlFont=LlTheme.getFont("Font");

      // The width is taken as a character count, and a string of that many 'X' characters is
      // measured in the theme's "Font".
      java.lang.StringBuffer LlBuffer=new java.lang.StringBuffer(LlWidth);

      for (int i=0;i<LlWidth;i++)
        LlBuffer.append('X');

      CATSize LlResult=LlFont.getStringDimension(LlBuffer.ToString());
      // The measured width is capped at 10 per character, so a width of 5 gives at most 50.
      LlResult.w=Math.Min(LlResult.w,LlWidth*10);

      // A single-line combo adds 6 to both sides. Otherwise 23 is added to the width and the
      // height becomes the line height times the row count plus 6, so a 14-high line with 3 rows
      // gives 48.
      if (LlHeight==1)
      {
        LlResult.w+=6;
        LlResult.h+=6;
      }
      else
      {
        LlResult.w+=23;
        LlResult.h=LlResult.h*LlHeight+6;
      }
      return LlResult;
    }
  }
}
