// Stand-in for the web dialog framework: the HTML document writer. Content is written in order;
// head entries, scripts, body event handlers and hidden inputs are gathered and placed by the page.
using System.Collections.Generic;
using System.Text;

namespace com.quavanex.catjdialog.catjdghtml
{
    public class CATHTMLDocumentWriter
    {
        internal readonly StringBuilder _content = new StringBuilder();
        internal readonly StringBuilder _header = new StringBuilder();
        internal readonly List<string> _includes = new List<string>();
        internal readonly Dictionary<string, string> _scripts = new Dictionary<string, string>();
        internal readonly List<string> _scriptNames = new List<string>();
        internal readonly Dictionary<string, List<string>> _handlers = new Dictionary<string, List<string>>();
        internal readonly List<string> _events = new List<string>();
        internal readonly List<KeyValuePair<string, string>> _hidden = new List<KeyValuePair<string, string>>();
        private int _indent;
        private bool _lineStart = true;

        public void write(string iString)
        {
            if (_lineStart) _content.Append(' ', 2 * _indent);
            _content.Append(iString);
            _lineStart = false;
        }

        public void writeln(string iString) { write(iString); _content.Append('\n'); _lineStart = true; }
        public void addIndent() { _indent++; }
        public void removeIndent() { if (_indent > 0) _indent--; }
        public string getFormName() { return "CATForm"; }
        public void writeInHeader(string iString) { _header.Append(iString); }

        public void includeScript(string iString) { if (!_includes.Contains(iString)) _includes.Add(iString); }

        /// <summary>A script block of that name is written once in the head.</summary>
        public void writeScript(string iName, string iScript)
        {
            if (!_scripts.ContainsKey(iName)) _scriptNames.Add(iName);
            _scripts[iName] = iScript;
        }

        public void addBodyEventHandler(string iEvent, string iScript) { addBodyEventHandler(iEvent, iScript, false); }

        /// <summary>Adds a handler of the body event, first of the event's handlers when iFirst.</summary>
        public void addBodyEventHandler(string iEvent, string iScript, bool iFirst)
        {
            List<string> l;
            if (!_handlers.TryGetValue(iEvent, out l)) { _handlers[iEvent] = l = new List<string>(); _events.Add(iEvent); }
            l.Insert(iFirst ? 0 : l.Count, iScript);
        }

        public void addHiddenInput(string iName, string iValue) { _hidden.Add(new KeyValuePair<string, string>(iName, iValue)); }

        public static string encodeAsHTML(string iString, bool iFlag) { return CATHTMLUtilities.encodeAsHTML(iString, iFlag); }
    }

    public class CATHTMLUtilities
    {
        public interface ScriptRenderer
        {
            string getScript(string iMenuItem);
        }

        /// <summary>Escapes text for HTML; with iFlag line breaks become &lt;BR&gt;.</summary>
        public static string encodeAsHTML(string iString, bool iFlag)
        {
            if (iString == null) return "";
            string s = iString.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;");
            return iFlag ? s.Replace("\r\n", "\n").Replace("\n", "<BR>") : s;
        }

        /// <summary>Escapes text for a quoted attribute value.</summary>
        public static string encodeAsHTMLValue(string iString)
        {
            return encodeAsHTML(iString, false).Replace("'", "&#39;");
        }
    }

    public class CATButton_html
    {
        /// <summary>An image that runs the script when clicked.</summary>
        public static void renderClickImage(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iWriter, string img, string imgOver, string name, string js, bool a, string tooltip, bool b)
        {
            iWriter.write("<img name='" + name + "' border=0 src='" + img + "'");
            if (tooltip != null) iWriter.write(" title='" + CATHTMLUtilities.encodeAsHTMLValue(tooltip) + "'");
            if (js != null) iWriter.write(" style='cursor:hand;' onClick=\"" + js + "\"");
            if (imgOver != null) iWriter.write(" onMouseOver=\"this.src='" + imgOver + "';\" onMouseOut=\"this.src='" + img + "';\"");
            iWriter.write(">");
        }
    }

    public class CATToolbar_html
    {
        public static CATSize getToolbarSize(CATDialog iDialog, CATMenuModel iModel, int policy, bool b, string n)
        {
            CATSize lSize = new CATSize(0, 22);
            theme.CATIFont lFont = CATHTMLTheme.getTheme(iDialog).getFont("Font");
            for (java.util.Enumeration e = iModel.getItems(null, iDialog); e.hasMoreElements();)
                lSize.w += lFont.getStringDimension(iModel.getItemLabel((string)e.nextElement(), null)).w + 8;
            return lSize;
        }

        /// <summary>One link per item, running the script that the script renderer gives it.</summary>
        public static void renderToolbar(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iWriter, CATDialog iDialog, CATMenuModel iModel, CATRect iPosition, int policy, bool a, bool b, CATHTMLUtilities.ScriptRenderer s, string n)
        {
            for (java.util.Enumeration e = iModel.getItems(null, iDialog); e.hasMoreElements();)
            {
                string lItem = (string)e.nextElement();
                iWriter.write("<a class=" + n + " href=# onClick=\"" + s.getScript(lItem) + "\">");
                iWriter.write(CATHTMLUtilities.encodeAsHTML(iModel.getItemLabel(lItem, null), false) + "</a>");
            }
        }
    }

    public class CATHTMLTheme
    {
        private static readonly Dictionary<string, theme.CATTheme> _themes = new Dictionary<string, theme.CATTheme>();

        public static theme.CATTheme getTheme(CATDialog iDialog)
        {
            string lName = theme.CATTheme.getThemeName(iDialog);
            lock (_themes)
            {
                theme.CATTheme t;
                if (!_themes.TryGetValue(lName, out t)) _themes[lName] = t = new theme.CATTheme();
                return t;
            }
        }

        /// <summary>Icons are 16 by 16.</summary>
        public static CATSize getImageSize(string iString) { return new CATSize(16, 16); }
    }
}

namespace com.quavanex.catjdialog.catjdghtml.impl
{
    public class CATDocWriterImpl : CATHTMLDocumentWriter
    {
        private string _bodyClass;

        public void setBodyClass(string c) { _bodyClass = c; }

        private static string attribute(string s) { return s.Replace("&", "&amp;").Replace("\"", "&quot;"); }

        /// <summary>The whole page: head, then the content in a form posting to the action, or
        /// the content alone for a frameset.</summary>
        internal string page(bool iFrameset, string iAction, string iTitle, string iScriptBase)
        {
            var sb = new StringBuilder("<html>\n<head>\n");
            if (_header.Length > 0) sb.Append(_header);
            else if (iTitle != null) sb.Append("<title>" + CATHTMLUtilities.encodeAsHTML(iTitle, false) + "</title>\n");
            foreach (string s in _includes) sb.Append("<script type=\"text/javascript\" src=\"" + iScriptBase + s + "\"></script>\n");
            foreach (string n in _scriptNames) sb.Append(_scripts[n]).Append('\n');
            sb.Append("</head>\n");
            if (iFrameset) return sb.Append(_content).Append("</html>\n").ToString();
            sb.Append("<body");
            if (_bodyClass != null) sb.Append(" class=\"" + _bodyClass + "\"");
            foreach (string e in _events)
                sb.Append(" " + e + "=\"" + attribute(string.Join(" ", _handlers[e].ConvertAll(h => h.TrimEnd().EndsWith(";") ? h : h + ";"))) + "\"");
            sb.Append(">\n<form name=\"" + getFormName() + "\" method=\"POST\" action=\"" + attribute(iAction) + "\">\n");
            foreach (var h in _hidden)
                sb.Append("<input type=\"hidden\" name=\"" + h.Key + "\" value=\"" + CATHTMLUtilities.encodeAsHTMLValue(h.Value) + "\">\n");
            return sb.Append(_content).Append("</form>\n</body>\n</html>\n").ToString();
        }
    }

    public interface CATIFrameStyleManager
    {
        void renderFrameRoot(CATDialog iRoot, CATHTMLRenderer iRenderer, CATDocWriterImpl iWriter, string iPathInfo, java.util.Hashtable iParams);
    }

    /// <summary>A frame: its page is the widget's own, asked for with the parameter "frame" and
    /// rendered with the frame's style manager.</summary>
    public class CATJdgFrameImpl : CATHTMLFrame
    {
        internal CATIFrameStyleManager _styleManager;
        private CATHTMLRenderer _renderer;
        private CATDocumentManager _root;

        public static CATJdgFrameImpl renderFrameForWidget(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iWriter, CATDialog iDialog, string attrs, string iName)
        {
            CATJdgFrameImpl lFrame = new CATJdgFrameImpl { _renderer = iRenderer, _url = iRenderer.frameURL(iDialog.getPath()) };
            iRenderer._frames[iDialog.getPath()] = lFrame;
            iWriter.writeln("<FRAME name='" + iName + "' src='" + lFrame._url + "' " + attrs + ">");
            return lFrame;
        }

        public static CATJdgFrameImpl newMainWindow() { return new CATJdgFrameImpl(); }

        public void setStyleManager(CATIFrameStyleManager m) { _styleManager = m; }
        public void setRoot(CATDocumentManager d) { _root = d; }

        /// <summary>A change inside the frame's widget asks for the frame to be drawn again.</summary>
        public void onInternalChange(CATDialog iDialog, CATNotification iNotification, object iData)
        {
            if (_renderer != null) _renderer.needRefresh(iDialog);
        }
    }
}
