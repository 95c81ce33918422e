/*
 * Calls servlets directly with a CATServletRequest built from name and value pairs, then reads its
 * body, headers, content type or redirect. The combo servlet takes a widget path and text, stores
 * the text, fires the drop-down notification and answers the refreshed items as XML. The download
 * servlet serves the session property named by the path. The quick-open servlet activates a home
 * page in the session's command window.
 */
using com.quavanex.catjdialog;
using com.quavanex.catjdialog.catjdghtml;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBJdialog.component;
using com.quavanex.PPRNBJdialog.servlet;
using com.quavanex.PPRNBJdialog.utils;
using Xunit;

namespace PPRNBJdialog.Tests
{
    public class DropDown
    {
        /// <summary>
        /// Refills the combo from its text with text+1 and text+'2, so the answer holds one plain
        /// item and one needing escape.
        /// </summary>
        public void on(CATDialog iDialog, CATNotification iNotification, object iData)
        {
            var lCombo = (CATComboBoxExt)iDialog;
            lCombo.setItems(new[] { lCombo.getText() + "1", lCombo.getText() + "'2" });
        }
    }

    public class ServletTests
    {
        private static CATServletRequest Request(params string[] iParams)
        {
            var lParams = new java.util.Hashtable();
            // Names and values are taken alternately, so iParams must have an even length.
            for (int i = 0; i < iParams.Length; i += 2) lParams.put(iParams[i], iParams[i + 1]);
            return new CATServletRequest("GET", "/servlet", lParams, null);
        }

        /// <summary>
        /// Sends the pairs to a new combo servlet for the host session and returns the request,
        /// from which the response is read.
        /// </summary>
        private static CATServletRequest Combo(Host iHost, CATComboBoxExt iCombo, params string[] iParams)
        {
            CATServletRequest lRequest = Request(iParams);
            new CATComboServlet().request("", iHost.Session, lRequest);
            return lRequest;
        }

        [Fact]
        public void ComboServletAnswersTheRefreshedItems()
        {
            var lHost = new Host();
            var lCombo = new CATComboBoxExt(lHost.Page(), "Combo");
            lCombo.addCallback(lCombo.getDropDownActivatedNotification(), new DropDown(), "on", null);
            CATServletRequest lRequest = Combo(lHost, lCombo, "WidgetPath", "Main/Page/Combo", "text", "ab");
            Assert.Equal("ab", lCombo.getText());
            // Items come back in order with the apostrophe backslash-escaped, as uncached UTF-8
            // XML.
            Assert.Equal("<root><item>ab1</item><item>ab\\'2</item></root>", lRequest.getBody());
            Assert.Equal("text/xml; charset=utf-8", lRequest.getContentType());
            Assert.False(lRequest.getCache());

            // Under a translator each item is followed by its label; x'2 has no label, so it is
            // repeated as its own label.
            lCombo.setItemTranslator(new PPRCATTranslator(new[] { "x1" }, new[] { "Ex" }, false));
            Assert.Equal("<root><item>x1</item><item>Ex</item><item>x\\'2</item><item>x\\'2</item></root>",
                Combo(lHost, lCombo, "WidgetPath", "Main/Page/Combo", "text", "x").getBody());
        }

        [Fact]
        public void ComboServletAnswersNothingWithoutListenerOrText()
        {
            var lHost = new Host();
            var lCombo = new CATComboBoxExt(lHost.Page(), "Combo");
            // The body is empty without a drop-down listener, and also empty when the text
            // parameter is missing.
            Assert.Equal("", Combo(lHost, lCombo, "WidgetPath", "Main/Page/Combo", "text", "ab").getBody());
            lCombo.addCallback(lCombo.getDropDownActivatedNotification(), new DropDown(), "on", null);
            Assert.Equal("", Combo(lHost, lCombo, "WidgetPath", "Main/Page/Combo").getBody());
        }

        [Fact]
        public void SessionDownloadServesTheContentAsAnAttachment()
        {
            var lHost = new Host();
            // The property named by the path is the content and the same name plus .mimetype gives
            // its type; without that property the type is text/plain.
            lHost.Session.setProperty("report.csv", "a;b\né");
            lHost.Session.setProperty("report.csv.mimetype", "text/csv");
            CATServletRequest lRequest = Request();
            new SessionDownloaderServlet().request("/report.csv", lHost.Session, lRequest);
            Assert.Equal("text/csv", lRequest.getContentType());
            Assert.Equal("attachment; filename=\"report.csv\"", lRequest.getHeader("Content-disposition"));
            Assert.Equal("a;b\né", lRequest.getBody());

            // A byte array is served as raw bytes, and a non-ASCII file name is percent-encoded as
            // UTF-8 in Content-disposition.
            lHost.Session.setProperty("résumé.bin", new byte[] { 1, 2 });
            lRequest = Request();
            new SessionDownloaderServlet().request("/résumé.bin", lHost.Session, lRequest);
            Assert.Equal("text/plain", lRequest.getContentType());
            Assert.Equal("attachment; filename=\"r%C3%A9sum%C3%A9.bin\"", lRequest.getHeader("Content-disposition"));
            Assert.Equal(new byte[] { 1, 2 }, lRequest.getBodyBytes());
        }

        [Fact]
        public void SessionDownloadWithNothingHeldWritesTheErrorPage()
        {
            var lHost = new Host();
            CATServletRequest lRequest = Request();
            // A path naming no property, or an empty path, produces the error page.
            new SessionDownloaderServlet().request("/missing", lHost.Session, lRequest);
            Assert.Contains("The request could not be served.", lRequest.getBody());

            lRequest = Request();
            new SessionDownloaderServlet().request("", lHost.Session, lRequest);
            Assert.Contains("The request could not be served.", lRequest.getBody());
        }

        private class Redirecting : SessionDownloaderServlet
        {
            /// <summary>
            /// Returning a URL here turns the download into a redirect there, leaving the body
            /// empty.
            /// </summary>
            public override java.net.URL getURL(ServletRequestInfo iRequestInfo) { return new java.net.URL("http://files/" + iRequestInfo._pathInfo); }
        }

        private class Refusing : SessionDownloaderServlet
        {
            /// <summary>
            /// Rejecting the path info yields the error page with no attachment header.
            /// </summary>
            public override bool parsePathInfo(ServletRequestInfo iRequestInfo) { return false; }
        }

        [Fact]
        public void DownloadRedirectsOrRefuses()
        {
            var lHost = new Host();
            lHost.Session.setProperty("a.txt", "a");
            CATServletRequest lRequest = Request();
            new Redirecting().request("/a.txt", lHost.Session, lRequest);
            Assert.Equal("http://files/a.txt", lRequest.getRedirect());
            Assert.Empty(lRequest.getBodyBytes());

            lRequest = Request();
            new Refusing().request("/a.txt", lHost.Session, lRequest);
            Assert.Null(lRequest.getHeader("Content-disposition"));
            Assert.Contains("Error\nThe request could not be served.", lRequest.getBody());
        }

        [Fact]
        public void QuickOpenOpensTheHomePageOnceInTheCommandWindow()
        {
            var lSession = new CATSession();
            CATServletRequest lRequest = Request("HomePage", "MyPortal");
            // The first request creates the session manager and its command window, activates
            // MyPortal there and returns the portal frameset.
            new PPRQuickOpenServlet().request("", lSession, lRequest);
            var lManager = (CATHTMLSessionManager)CATSessionManager.getSessionManager(lSession);
            CATDocumentManager lWindow = lManager.getCommandWindow(null);
            Assert.Equal("MyPortal", lWindow.getActiveCommand().getName());
            Assert.Contains("<FRAME name='Banner'", lRequest.getBody());

            // A second request with another home page reuses the same manager and window and
            // leaves one entry on the window's stack.
            new PPRQuickOpenServlet().request("", lSession, Request("HomePage", "Other"));
            Assert.Same(lManager, CATSessionManager.getSessionManager(lSession));
            Assert.Same(lWindow, lManager.getCommandWindow(null));
            Assert.Equal(1, lWindow._stack.size());
        }

        [Fact]
        public void QuickOpenWarnsWhenAPlainCommandIsActive()
        {
            var lSession = new CATSession();
            new PPRQuickOpenServlet().request("", lSession, Request("HomePage", "MyPortal"));
            CATDocumentManager lWindow = ((CATHTMLSessionManager)CATSessionManager.getSessionManager(lSession)).getCommandWindow(null);
            // Once a plain command is stacked over the portal, a new quick-open answers with a
            // warning page instead.
            lWindow.stack("Orders", null);
            CATServletRequest lRequest = Request("HomePage", "MyPortal");
            new PPRQuickOpenServlet().request("", lSession, lRequest);
            Assert.Contains("<title>Quit Active Command.</title>", lRequest.getBody());
            Assert.Contains("Quit the current page before performing a new action!", lRequest.getBody());
        }

        [Fact]
        public void QuickOpenWithoutHomePageTriesTheDefaultOne()
        {
            var lSession = new CATSession();
            CATServletRequest lRequest = Request();
            // Without HomePage the default is tried; afterward no command is active and the answer
            // is a page containing CATForm.
            new PPRQuickOpenServlet().request("", lSession, lRequest);
            Assert.Null(((CATHTMLSessionManager)CATSessionManager.getSessionManager(lSession)).getCommandWindow(null).getActiveCommand());
            Assert.Contains("<form name=\"CATForm\"", lRequest.getBody());
        }
    }
}
