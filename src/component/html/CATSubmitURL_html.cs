using com.quavanex.catjdialog;
using com.quavanex.catjdialog.catjdghtml;
using com.quavanex.PPRNBJdialog.component;

namespace com.quavanex.PPRNBJdialog.component.html
{
  /** @private HTML renderer for CATSubmitURL **/
  public class CATSubmitURL_html : CATHTMLWidgetRenderer
  {

    /** @private **/
    private static CATSize _size = new CATSize(0, 0);

    /** @private **/
    public virtual void SendDatas(CATDialog iDialog, CATNotification iNotification, object iData)
    {
      CATHTMLRenderer iRenderer=(CATHTMLRenderer)iData;
      // The renderer passed as callback data is marked so the widget is drawn again after its URL
      // changes.
      iRenderer.needRefresh(iDialog);
    }

    public override void render(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iDocumentWriter, CATDialog iDialog, CATRect iPosition)
    {
      CATSubmitURL LlSubmitURL = (CATSubmitURL)iDialog;

      // check visibility is done by the CATDialog
      // there is no label and no chnage of the size
      // so render on a hidden widget does not take any place

      LlSubmitURL.addCallback(CATPrivate._refreshState, this, "SendDatas", iRenderer);
      // The open form is closed and a new one posting to the URL is opened, which the page-load
      // handler submits at once.
      if (LlSubmitURL.getURL() != null)
      {
        iDocumentWriter.writeln ("</form>");
        iDocumentWriter.writeln ("<form ACTION=\""+CATHTMLUtilities.encodeAsHTMLValue(LlSubmitURL.getURL())+"\" "+
	"name=\"submitDatas\" method=POST>");
        iDocumentWriter.addBodyEventHandler ("onLoad","window.document.forms['submitDatas'].submit();");
      }
    }

    public override void translateMessage(CATNotificationList iNotifications, CATDialog iDialog, string iMessage, string iMessageEx)
    {
    }

    public override CATSize computeSize(CATDialog iDialog)
    {
      // A copy is returned so that callers cannot change the shared static size.
      return new CATSize(_size);
    }

  }
}
