// Stand-in for the framework's system layer: the session (created by the host, current for the
// thread that handles its request), its environment, message catalogs, traces and settings.
using System.Collections.Generic;

namespace com.quavanex.catjsystem
{
    /// <summary>The application an environment runs: its folder holds commands.properties,
    /// settings.properties, msgcatalog/ and dialogs/.</summary>
    public class CATEnvironment
    {
        internal readonly string _directory;
        internal object _commandDescriptions;
        internal CATEnvironment(string iDirectory) { _directory = iDirectory; }
    }

    public class CATSession
    {
        [System.ThreadStatic] private static CATSession _current;
        private static int _count;

        private readonly string _id;
        private static readonly CATEnvironment _env = new CATEnvironment(System.AppContext.BaseDirectory);
        private readonly Dictionary<string, object> _properties = new Dictionary<string, object>();
        private readonly Dictionary<string, object> _volatile = new Dictionary<string, object>();
        private readonly java.util.Vector _asserts = new java.util.Vector();
        private CATMessageCatalog _catalog;

        /// <summary>Host side: a new session, current for this thread.</summary>
        public CATSession()
        {
            _id = System.Threading.Interlocked.Increment(ref _count).ToString();
            _current = this;
        }

        public static CATSession getCurrentSession() { return _current; }
        internal void makeCurrent() { _current = this; }

        /// <summary>Ends a request: volatile properties are cleared.</summary>
        internal void endRequest() { _volatile.Clear(); }

        public CATEnvironment getEnv() { return _env; }
        public string getID() { return _id; }

        public object getProperty(string iKey) { object v; return _properties.TryGetValue(iKey, out v) ? v : null; }

        public void setProperty(string iKey, object iValue)
        {
            if (iValue == null) _properties.Remove(iKey); else _properties[iKey] = iValue;
        }

        public object removeProperty(string iKey)
        {
            object v = getProperty(iKey);
            _properties.Remove(iKey);
            return v;
        }

        public object getVolatileProperty(string iKey) { object v; return _volatile.TryGetValue(iKey, out v) ? v : null; }
        public void setVolatileProperty(string iKey, object iValue) { _volatile[iKey] = iValue; }

        public CATMessageCatalog getMessageCatalog() { return _catalog ?? (_catalog = new CATMessageCatalog(_env)); }

        /// <summary>Reports a failed check: kept for the host and written to standard error.</summary>
        public void Assert(string iComponent, string iTitle, string iMessage)
        {
            _asserts.addElement(iComponent + ": " + iTitle + ": " + iMessage);
            System.Console.Error.WriteLine("Assert " + _asserts.lastElement());
        }

        /// <summary>Host side: the asserts reported so far.</summary>
        public java.util.Vector getAsserts() { return _asserts; }
    }

    /// <summary>The application's msgcatalog/&lt;catalog&gt;.properties; a missing key answers null.</summary>
    public class CATMessageCatalog
    {
        private readonly CATEnvironment _env;
        internal CATMessageCatalog(CATEnvironment iEnv) { _env = iEnv; }

        public string get(string iCatalog, string iKey)
        {
            return CATProperties.get(CATProperties.load(System.IO.Path.Combine(_env._directory, "msgcatalog", iCatalog + ".properties")), iKey);
        }
    }

    /// <summary>The application's settings.properties.</summary>
    public class CATSetting
    {
        private readonly CATEnvironment _env;
        public CATSetting(CATEnvironment iEnv, bool b) { _env = iEnv; }

        /// <summary>The integer setting of that name, or the default when it is unset.</summary>
        public int getInteger(string iName, int iDefault)
        {
            string lValue = CATProperties.get(CATProperties.load(System.IO.Path.Combine(_env._directory, "settings.properties")), iName);
            return lValue == null ? iDefault : int.Parse(lValue.Trim());
        }
    }

    public class CATServerManager
    {
        /// <summary>The server of that name for the environment: "CATJdgCmdDesc" describes the commands.</summary>
        public static object getServer(CATEnvironment iEnv, string iName)
        {
            if (iName != "CATJdgCmdDesc") return null;
            return iEnv._commandDescriptions ?? (iEnv._commandDescriptions = new com.quavanex.catjdialog.CATCommandDescriptionServer(iEnv));
        }
    }

    /// <summary>Traces write to standard error for the names listed in the environment variable CATTRACE.</summary>
    public class CATTrace : catjsymonitor.CATIMonitor
    {
        private readonly string _name;
        private readonly bool _active;

        private CATTrace(string iName)
        {
            _name = iName;
            string lList = System.Environment.GetEnvironmentVariable("CATTRACE") ?? "";
            _active = System.Array.IndexOf(lList.Split(',', ';', ' '), iName) >= 0;
        }

        public static CATTrace getTrace(string iName) { return new CATTrace(iName); }
        public static catjsymonitor.CATIMonitor getMonitor(string iName) { return new CATTrace(iName); }

        public bool isActivated() { return _active; }
        public void println(string iString) { if (_active) System.Console.Error.WriteLine(_name + ": " + iString); }
        public void printStackTrace(java.lang.Throwable t) { println(t.ToString()); }
        public bool isTracing(int level) { return _active; }
        public void traceText(string iString) { println(iString); }
        public void traceException(string s, java.lang.Throwable t) { println(s + " " + t); }
    }

    /// <summary>Reads Java properties files (cached by path); null when the file is missing.</summary>
    internal static class CATProperties
    {
        private static readonly Dictionary<string, List<KeyValuePair<string, string>>> _files = new Dictionary<string, List<KeyValuePair<string, string>>>();

        internal static List<KeyValuePair<string, string>> load(string iPath)
        {
            lock (_files)
            {
                List<KeyValuePair<string, string>> lEntries;
                if (_files.TryGetValue(iPath, out lEntries)) return lEntries;
                if (System.IO.File.Exists(iPath)) lEntries = parse(System.IO.File.ReadAllText(iPath));
                _files[iPath] = lEntries;
                return lEntries;
            }
        }

        /// <summary>The value of the key's last entry, or null (also when there are no entries).</summary>
        internal static string get(List<KeyValuePair<string, string>> iEntries, string iKey)
        {
            string lValue = null;
            if (iEntries != null) foreach (var e in iEntries) if (e.Key == iKey) lValue = e.Value;
            return lValue;
        }

        internal static List<KeyValuePair<string, string>> parse(string iText)
        {
            var lEntries = new List<KeyValuePair<string, string>>();
            string[] lLines = iText.Replace("\r\n", "\n").Split('\n');
            for (int i = 0; i < lLines.Length; i++)
            {
                string lLine = lLines[i].TrimStart();
                if (lLine.Length == 0 || lLine[0] == '#' || lLine[0] == '!') continue;
                while (lLine.EndsWith("\\") && i + 1 < lLines.Length) lLine = lLine.Substring(0, lLine.Length - 1) + lLines[++i].TrimStart();
                int lSep = 0;
                while (lSep < lLine.Length && "=: \t".IndexOf(lLine[lSep]) < 0) lSep += lLine[lSep] == '\\' ? 2 : 1;
                string lKey = lLine.Substring(0, System.Math.Min(lSep, lLine.Length));
                string lValue = lSep < lLine.Length ? lLine.Substring(lSep + 1).TrimStart(' ', '\t', '=', ':') : "";
                lEntries.Add(new KeyValuePair<string, string>(unescape(lKey), unescape(lValue)));
            }
            return lEntries;
        }

        private static string unescape(string s)
        {
            var sb = new System.Text.StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c != '\\' || i + 1 == s.Length) { sb.Append(c); continue; }
                c = s[++i];
                if (c == 'u' && i + 4 < s.Length) { sb.Append((char)System.Convert.ToInt32(s.Substring(i + 1, 4), 16)); i += 4; }
                else sb.Append(c == 'n' ? '\n' : c == 't' ? '\t' : c == 'r' ? '\r' : c);
            }
            return sb.ToString();
        }
    }
}
