// Stand-in for the web dialog framework's XML renderer: a widget's XML renderer is found as its
// HTML one is, with the extension "xml".
namespace com.quavanex.catjdialog.catjdgxml
{
    using com.quavanex.catjsystem;
    using com.quavanex.catjsystem.catjsyxmlapp;

    public class CATXMLRenderer
    {
        private static CATXMLWidgetRenderer renderer(CATDialog iDialog)
        {
            return (CATXMLWidgetRenderer)catjdghtml.CATHTMLRenderer.extension(iDialog, "xml", typeof(CATXMLWidgetRenderer));
        }

        /// <summary>Host side: the XML node of the widget.</summary>
        public CATXMLNode get(CATDialog iDialog)
        {
            CATXMLWidgetRenderer r = renderer(iDialog);
            return r != null ? r.get(iDialog, this) : CATXMLWidgetRenderer.node(iDialog);
        }

        /// <summary>Host side: hands a message sent back by the client to the widget's renderer.</summary>
        public void process(CATNotificationList iNotifications, CATDialog iDialog, CATXMLNode iMessage)
        {
            CATXMLWidgetRenderer r = renderer(iDialog);
            if (r != null) r.process(iNotifications, iDialog, iMessage, this);
        }
    }

    public abstract class CATXMLWidgetRenderer
    {
        internal static CATXMLNode node(CATDialog iDialog)
        {
            var lDoc = new System.Xml.XmlDocument();
            System.Xml.XmlElement e = lDoc.CreateElement("Widget");
            e.SetAttribute("Class", iDialog.GetType().FullName);
            e.SetAttribute("Name", iDialog.getPath());
            e.SetAttribute("Visible", iDialog.getVisibility() ? "true" : "false");
            lDoc.AppendChild(e);
            return new CATXmlDefaultNode(e);
        }

        /// <summary>The base node: the widget's class, path and visibility.</summary>
        public virtual CATXMLNode get(CATDialog iDialog, CATXMLRenderer iRenderer) { return node(iDialog); }

        public abstract void process(CATNotificationList iNotifications, CATDialog iDialog, CATXMLNode iMessage, CATXMLRenderer iRenderer);
    }
}
