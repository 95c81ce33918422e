/*
 * Renders an LCAJDialogApplet through the test Host and checks the page text that Post returns.
 * That text includes the script that writes the applet tag, the PARAM values built from the
 * applet's settings, jar paths chosen for the client's OS, the session id and the properties dump
 * file. Each test builds its own Host, activates the "AppletView" command, takes its "Applet"
 * child, sets options on it and only then posts. The dump test changes process-wide environment
 * variables, so it restores them in a finally block.
 */
using com.quavanex.catjsystem;
using com.quavanex.PPRNBJdialog.dialog;
using Xunit;

namespace PPRNBJdialog.Tests
{
    public class AppletRendererTests
    {
        /// <summary>
        /// The cast needs the child named "Applet" of the "AppletView" command to be an
        /// LCAJDialogApplet, and activate is given null as its second argument.
        /// </summary>
        private static LCAJDialogApplet Applet(Host iHost)
        {
            return (LCAJDialogApplet)iHost.Window.activate("AppletView", null).getChild("Applet");
        }

        /// <summary>
        /// Builds the exact tag text the page must contain; for example, Param("code",
        /// "demo.Viewer") gives &lt;PARAM name="code" value="demo.Viewer"/&gt;.
        /// </summary>
        private static string Param(string iName, string iValue) { return "<PARAM name=\"" + iName + "\" value=\"" + iValue + "\"/>"; }

        [Fact]
        public void WritesTheObjectAndEmbedScriptWithItsParameters()
        {
            var lHost = new Host();
            LCAJDialogApplet lApplet = Applet(lHost);
            lApplet.setSplashImage("img/splash.gif");
            string lPage = lHost.Post();
            Assert.Contains("document.write((isIECompat ? (", lPage);
            Assert.Contains(Param("archive", "viewer.jar"), lPage);
            Assert.Contains(Param("code", "demo.Viewer"), lPage);
            Assert.Contains(Param("width", "100%"), lPage);
            Assert.Contains(Param("BASEURL", "/jdialog/"), lPage);
            Assert.Contains(Param("JDIALOG_PATH", "Main/AppletView/Applet"), lPage);
            Assert.Contains(Param("FrameHTML", "/app"), lPage);
            Assert.Contains(Param("FORM_NAME", "CATForm"), lPage);
            Assert.Contains(Param("HTML_NAME", "Main/AppletView/Applet"), lPage);
            // The splash path is expected to have the BASEURL in front, so "img/splash.gif"
            // becomes "/jdialog/img/splash.gif".
            Assert.Contains(Param("image", "/jdialog/img/splash.gif"), lPage);
            // The expected title has its apostrophe escaped with a backslash, because the page
            // builds its markup from single-quoted script strings. Its double quotes become &quot;
            // entities.
            Assert.Contains(Param("Title", "It\\'s &quot;new&quot;"), lPage);
            Assert.Contains(Param("URL_PARAMS", "data, doc, BASEURL, "), lPage);
            Assert.Contains("src=\"/jdialog/scripts/Menu.js\"", lPage);
            Assert.Contains("'       mode=\"fast\"' + ", lPage);
        }

        [Fact]
        public void ClientOSArchivesAndTheExternalScript()
        {
            // This user agent names MSIE on Windows NT. With useClientOS set, each multi-OS jar is
            // expected under the intel_a folder, ahead of the applet's own viewer.jar.
            var lHost = new Host("Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1)");
            LCAJDialogApplet lApplet = Applet(lHost);
            lApplet.setMultiOSArchives("m1.jar,m2.jar");
            lApplet.addParam("useClientOS", "TRUE");
            lApplet.addParam("useExternalScript", "true");
            string lPage = lHost.Post();
            Assert.Contains(Param("archive", "/jdialog/file/multios/intel_a/jar/m1.jar,/jdialog/file/multios/intel_a/jar/m2.jar,viewer.jar"), lPage);
            // With useExternalScript set, the page is expected to call writehtml rather than
            // document.write.
            Assert.Contains("writehtml((isIECompat", lPage);
        }

        [Fact]
        public void SessionIdFromTheCookieAndEscapedDoubleQuotes()
        {
            var lHost = new Host();
            LCAJDialogApplet lApplet = Applet(lHost);
            lApplet.setUseSession(true);
            lApplet.addParam("escapeDoubleQuote", "true");
            string lPage = lHost.Post();
            // When no cookies are stored, the expected JSESSIONID wraps the session's id as "0000"
            // + id + ":-1".
            Assert.Contains(Param("JSESSIONID", "0000" + lHost.Session.getID() + ":-1"), lPage);
            // escapeDoubleQuote puts a further backslash before each &quot; entity.
            Assert.Contains(Param("Title", "It\\'s \\&quot;new\\&quot;"), lPage);
            // The Cookie value is read from document.cookie in the browser, so the page carries it
            // as script concatenation rather than as a fixed value.
            Assert.Contains("<PARAM name=\"Cookie\" value=\"' + document.cookie + '\"/>", lPage);

            // Once a cookie named "jsessionid" is stored, its value replaces the built id. The
            // lowercase name still matches, and the cookie named "other" is passed over.
            lHost.Session.setProperty("CATCookies", new[] { new CATCookie("other", "x"), new CATCookie("jsessionid", "abc") });
            Assert.Contains(Param("JSESSIONID", "abc"), lHost.Post());
        }

        [Fact]
        public void WritesTheDebugDumpFile()
        {
            // A fresh folder under a new Guid keeps this dump apart from any earlier run.
            string lDir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "applet-" + System.Guid.NewGuid());
            System.IO.Directory.CreateDirectory(lDir);
            System.Environment.SetEnvironmentVariable("LCAJDialogAppletDIR", lDir);
            System.Environment.SetEnvironmentVariable("DebugLCAJDialogApplet", "TRUE");
            try
            {
                var lHost = new Host();
                Applet(lHost).setUseSession(true);
                lHost.Session.setProperty("CATCookies", new[] { new CATCookie("JSESSIONID", "abc") });
                lHost.Post();
                // The dump is expected to be named after the child "Applet" and to hold its
                // parameters as name=value lines. The stored cookies appear as "name=value; "
                // pairs.
                string lDump = System.IO.File.ReadAllText(System.IO.Path.Combine(lDir, "Applet.properties"));
                Assert.Contains("mode=fast", lDump);
                Assert.Contains("Cookie=JSESSIONID=abc; ", lDump);
            }
            finally
            {
                System.Environment.SetEnvironmentVariable("LCAJDialogAppletDIR", null);
                System.Environment.SetEnvironmentVariable("DebugLCAJDialogApplet", null);
                System.IO.Directory.Delete(lDir, true);
            }
        }
    }
}
