// Stand-in for the web dialog framework's HTML renderer. A widget's renderer class comes from
// getExtensionClass(typeName, "html"), walking up the widget's base types until a class loads; a
// widget with no renderer of its own renders its title and its displayed children (a document
// manager, its active command). render(OutputStream, uri, params) answers a request: posted
// fields go to translateMessage of the widget so named, then the whole page is written.
using System.Collections.Generic;
using com.quavanex.catjsystem;
using com.quavanex.catjdialog.catjdghtml.impl;

namespace com.quavanex.catjdialog.catjdghtml
{
    public class CATHTMLRenderer
    {
        private static readonly Dictionary<string, object> _extensions = new Dictionary<string, object>();

        private readonly CATDialog _root;
        private readonly CATBrowser _browser;
        private readonly CATHTMLFrame _mainFrame;
        private readonly HashSet<CATDialog> _refresh = new HashSet<CATDialog>();
        internal readonly Dictionary<string, CATJdgFrameImpl> _frames = new Dictionary<string, CATJdgFrameImpl>();
        private CATHTMLFrame _frame;
        private string _uri = "";

        internal CATHTMLRenderer(CATDialog iRoot, CATBrowser iBrowser, CATHTMLFrame iFrame)
        {
            _root = iRoot;
            _browser = iBrowser ?? new CATBrowser(null);
            _frame = _mainFrame = iFrame ?? new CATHTMLFrame();
        }

        /// <summary>The extension of that kind for the widget (an instance of iBase), or null.</summary>
        internal static object extension(CATDialog iDialog, string iExtension, System.Type iBase)
        {
            for (System.Type t = iDialog.GetType(); t != null && t != typeof(object); t = t.BaseType)
            {
                string lName = iDialog.getExtensionClass(t.FullName, iExtension);
                lock (_extensions)
                {
                    object lRenderer;
                    if (!_extensions.TryGetValue(lName, out lRenderer))
                    {
                        System.Type lType = java.lang.Class.findType(lName);
                        lRenderer = lType != null && !lType.IsAbstract && iBase.IsAssignableFrom(lType) ? System.Activator.CreateInstance(lType) : null;
                        _extensions[lName] = lRenderer;
                    }
                    if (lRenderer != null) return lRenderer;
                }
            }
            return null;
        }

        internal static CATHTMLWidgetRenderer widgetRenderer(CATDialog iDialog)
        {
            return (CATHTMLWidgetRenderer)extension(iDialog, "html", typeof(CATHTMLWidgetRenderer));
        }

        internal static CATDialog find(CATDialog iRoot, string iPath)
        {
            string[] lNames = iPath.Split('/');
            CATDialog d = lNames[0] == iRoot.getName() ? iRoot : null;
            for (int i = 1; d != null && i < lNames.Length; i++) d = d.getChild(lNames[i]);
            return d;
        }

        public string getName(CATDialog iDialog) { return iDialog.getPath(); }
        public string getIconURI(string iString) { return CATServletManager.getURI(_root.getSession(), "icons/") + iString; }
        public CATHTMLFrame getFrame() { return _frame; }
        public CATBrowser getBrowser() { return _browser; }

        public void needRefresh(CATDialog iDialog) { _refresh.Add(iDialog); }
        /// <summary>Host side: whether the widget asked to be drawn again since the last request began.</summary>
        public bool isRefreshNeeded(CATDialog iDialog) { return _refresh.Contains(iDialog); }

        public void onInternalChange(CATDialog iDialog, CATNotification iNotification, object iData) { needRefresh(iDialog); }

        public CATSize getSize(CATDialog iDialog) { return sizeOf(iDialog); }

        internal static CATSize sizeOf(CATDialog iDialog)
        {
            if (iDialog == null || !iDialog.getVisibility()) return new CATSize(0, 0);
            CATHTMLWidgetRenderer r = widgetRenderer(iDialog);
            CATSize s = r != null ? r.computeSize(iDialog) : defaultSize(iDialog);
            return new CATSize(s.w, s.h);
        }

        /// <summary>Title over the children, stacked.</summary>
        internal static CATSize defaultSize(CATDialog iDialog)
        {
            if (iDialog is CATDocumentManager) return sizeOf(((CATDocumentManager)iDialog).getActiveCommand());
            string lTitle = iDialog.htmlTitle();
            CATSize lSize = lTitle == null ? new CATSize(0, 0) : CATHTMLTheme.getTheme(iDialog).getFont("Font").getStringDimension(lTitle);
            for (java.util.Enumeration e = iDialog.getChildren(); e != null && e.hasMoreElements();)
            {
                CATSize c = sizeOf((CATDialog)e.nextElement());
                lSize.w = System.Math.Max(lSize.w, c.w);
                lSize.h += c.h;
            }
            return lSize;
        }

        public void render(CATHTMLDocumentWriter iWriter, CATDialog iDialog, CATRect iPosition)
        {
            if (iDialog == null || !iDialog.getVisibility()) return;
            if (iPosition == null) { CATSize s = sizeOf(iDialog); iPosition = new CATRect(0, 0, s.w, s.h); }
            CATHTMLWidgetRenderer r = widgetRenderer(iDialog);
            if (r != null) { r.render(this, iWriter, iDialog, iPosition); return; }
            if (iDialog is CATDocumentManager) { render(iWriter, ((CATDocumentManager)iDialog).getActiveCommand(), iPosition); return; }
            if (iDialog.htmlTitle() != null) iWriter.writeln(CATHTMLUtilities.encodeAsHTML(iDialog.htmlTitle(), true));
            for (java.util.Enumeration e = iDialog.getChildren(); e != null && e.hasMoreElements();)
            {
                CATDialog c = (CATDialog)e.nextElement();
                if (!iDialog.isChildDisplayed(c)) continue;
                CATSize s = sizeOf(c);
                CATRect lPosition = new CATRect(0, 0, s.w, s.h);
                GC lConstraints;
                if (iDialog is CATFrame && ((CATFrame)iDialog)._constraints.TryGetValue(c, out lConstraints)) lPosition.constraints = lConstraints._justification;
                render(iWriter, c, lPosition);
            }
        }

        internal string frameURL(string iPath)
        {
            return _uri + (_uri.IndexOf('?') < 0 ? "?" : "&") + "frame=" + System.Uri.EscapeDataString(iPath);
        }

        /// <summary>Answers a request on this renderer's window: the posted fields, then the page
        /// (or the page of the frame that the parameter "frame" names).</summary>
        public void render(java.io.OutputStream o, string uri, java.util.Hashtable p)
        {
            CATSession lSession = _root.getSession();
            CATPrivate.fireBeforeEventProcessing(lSession, null);
            _uri = uri;
            _refresh.Clear();
            CATNotificationList lNotifications = new CATNotificationList();
            for (java.util.Enumeration e = p.keys(); e.hasMoreElements();)
            {
                string lKey = (string)e.nextElement();
                int lAmp = lKey.IndexOf('&');
                CATDialog d = find(_root, lAmp < 0 ? lKey : lKey.Substring(0, lAmp));
                CATHTMLWidgetRenderer r = d == null ? null : widgetRenderer(d);
                if (r != null) r.translateMessage(lNotifications, d, (string)p.get(lKey), lAmp < 0 ? null : lKey.Substring(lAmp + 1));
            }
            lNotifications.send();

            string lFramePath = (string)p.get("frame");
            CATDialog lPage = (lFramePath == null ? null : find(_root, lFramePath)) ?? _root;
            CATJdgFrameImpl lFrame = null;
            if (lFramePath != null) _frames.TryGetValue(lFramePath, out lFrame);
            _frame = (CATHTMLFrame)lFrame ?? _mainFrame;
            _frame._url = lPage == _root ? uri : frameURL(lPage.getPath());

            CATDocWriterImpl lWriter = new CATDocWriterImpl();
            CATDialog lDocumentRoot = lPage;
            while (widgetRenderer(lDocumentRoot) == null && lDocumentRoot is CATDocumentManager && ((CATDocumentManager)lDocumentRoot).getActiveCommand() != null)
                lDocumentRoot = ((CATDocumentManager)lDocumentRoot).getActiveCommand();
            CATSize lSize = sizeOf(lPage);
            CATRect lPosition = new CATRect(0, 0, lSize.w, lSize.h);
            CATHTMLRootDef lRootDef = new CATHTMLRootDef();
            CATHTMLWidgetRenderer lRootRenderer = widgetRenderer(lDocumentRoot);
            if (lRootRenderer != null) lRootRenderer.renderDocumentRoot(this, lRootDef, lDocumentRoot, lPosition);
            if (lFrame != null && lFrame._styleManager != null) lFrame._styleManager.renderFrameRoot(lPage, this, lWriter, uri, p);
            render(lWriter, lPage, lPosition);

            string lTitle = lDocumentRoot.htmlTitle() ?? (lDocumentRoot is CATUserDialog ? ((CATUserDialog)lDocumentRoot).getTitle() : null);
            byte[] lBytes = System.Text.Encoding.UTF8.GetBytes(lWriter.page(lRootDef._type == 1, _frame._url, lTitle, CATServletManager.getURI(lSession, "scripts/")));
            o.write(lBytes);
            o.flush();
            CATPrivate.fireEndOfEventProcessing(lSession);
        }
    }

    public abstract class CATHTMLWidgetRenderer
    {
        public abstract void render(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iDocumentWriter, CATDialog iDialog, CATRect iPosition);
        public abstract void translateMessage(CATNotificationList iNotifications, CATDialog iDialog, string iMessage, string iMessageEx);
        public virtual CATSize computeSize(CATDialog iDialog) { return CATHTMLRenderer.defaultSize(iDialog); }
        public virtual void renderDocumentRoot(CATHTMLRenderer iRenderer, CATHTMLRootDef iRootDef, CATDialog iRootDialog, CATRect iPosition) { }
        public CATSize getSize(CATDialog iDialog) { return CATHTMLRenderer.sizeOf(iDialog); }
    }

    /// <summary>Type 1 makes the page a frameset, with no body or form.</summary>
    public class CATHTMLRootDef
    {
        internal int _type;
        public void setType(int t) { _type = t; }
    }

    /// <summary>The browser of the session: type 1 for Internet Explorer, 5 for the others.</summary>
    public class CATBrowser
    {
        private readonly string _userAgent;
        internal CATBrowser(string iUserAgent) { _userAgent = iUserAgent; }
        public int getType() { return _userAgent != null && (_userAgent.Contains("MSIE") || _userAgent.Contains("Trident")) ? 1 : 5; }
        public string getUserAgent() { return _userAgent; }
    }

    /// <summary>The window or frame a page is rendered in.</summary>
    public class CATHTMLFrame
    {
        internal string _url;
        public string getFullURL() { return _url; }
    }

    public interface CATIWidgetMenuSupport
    {
        object getMenuContext(CATDialog iDialog, string iItemID);
    }

    /// <summary>The HTML side of one session: its command window and the renderers of its windows.</summary>
    public class CATHTMLSessionManager : CATSessionManager
    {
        private readonly CATSession _session;
        private readonly CATJdgFrameImpl _frame;
        private readonly CATBrowser _browser;
        private readonly Dictionary<CATDialog, CATHTMLRenderer> _renderers = new Dictionary<CATDialog, CATHTMLRenderer>();
        private CATDocumentManager _window;

        public CATHTMLSessionManager(CATSession iSession, CATJdgFrameImpl f, object browserProps, int i)
        {
            _session = iSession; _frame = f; _browser = browserProps as CATBrowser;
        }

        public static string getHTMLName(CATDialog iDialog) { return iDialog.getPath(); }

        public object getComponent(string iPath) { return _window == null ? null : CATHTMLRenderer.find(_window, iPath); }

        public CATDocumentManager getCommandWindow(string iWindowType) { return _window; }

        public CATDocumentManager newCommandWindowCreated(string iWindowType, bool iFlag)
        {
            _window = new CATDocumentManager(null, "Main");
            _window._session = _session;
            return _window;
        }

        public object getRenderer(CATDialog iDialog, string iRendererType)
        {
            if (iRendererType != "html") return null;
            CATHTMLRenderer r;
            if (!_renderers.TryGetValue(iDialog, out r)) _renderers[iDialog] = r = new CATHTMLRenderer(iDialog, _browser, _frame);
            return r;
        }
    }
}
