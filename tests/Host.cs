using com.quavanex.catjdialog;
using com.quavanex.catjdialog.catjdghtml;
using com.quavanex.catjdialog.catjdghtml.impl;
using com.quavanex.catjsystem;

namespace PPRNBJdialog.Tests
{
    /// <summary>Plays the host: a session with its command window, and requests to the window's renderer.</summary>
    public class Host
    {
        public readonly CATSession Session = new CATSession();
        public readonly CATHTMLSessionManager Manager;
        public readonly CATDocumentManager Window;

        public Host(string iUserAgent = null)
        {
            var lRequest = new CATServletRequest("GET", "/app", null, iUserAgent);
            Manager = new CATHTMLSessionManager(Session, CATJdgFrameImpl.newMainWindow(), lRequest.getBrowserProperties(), 1);
            CATSessionManager.setSessionManager(Session, Manager);
            Window = Manager.newCommandWindowCreated(null, false);
        }

        /// <summary>Opens an empty command whose children are rendered in the window's page.</summary>
        public CATDialog Page() { return Window.activate("Page", null); }

        public CATHTMLRenderer Renderer { get { return (CATHTMLRenderer)Manager.getRenderer(Window, "html"); } }

        /// <summary>Posts the fields, given as name and value pairs, and answers the page.</summary>
        public string Post(params string[] iFields)
        {
            var lParams = new java.util.Hashtable();
            for (int i = 0; i < iFields.Length; i += 2) lParams.put(iFields[i], iFields[i + 1]);
            var lRequest = new CATServletRequest("POST", "/app", lParams, null);
            Renderer.render(lRequest.getOutput(), "/app", lParams);
            return lRequest.getBody();
        }
    }

    /// <summary>A callback target that counts what it receives.</summary>
    public class Listener
    {
        public int Count;
        public CATDialog Sender;
        public CATNotification Last;
        public object Data;

        public void on(CATDialog iDialog, CATNotification iNotification, object iData)
        {
            Count++; Sender = iDialog; Last = iNotification; Data = iData;
        }
    }
}
