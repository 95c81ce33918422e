// Stand-in for the portal base module (com.quavanex.PPRNBbase): object ids, the NLS string
// interfaces, properties files, string and parameter utilities, trace names.
namespace com.quavanex.PPRNBbase.uid
{
    /// <summary>Identifies a portal object by its type and name.</summary>
    public class PortalUID
    {
        private readonly string _type, _name;
        public PortalUID(string iType, string iName) { _type = iType; _name = iName; }
        public string getType() { return _type; }
        public string getName() { return _name; }
        public override string ToString() { return _type + ":" + _name; }
    }
}

namespace com.quavanex.PPRNBbase.exception
{
    public class CATPPRAccessError : java.lang.Throwable
    {
        public CATPPRAccessError(string iMessage) : base(iMessage) { }
    }
}

namespace com.quavanex.PPRNBbase.interfaces
{
    using com.quavanex.catjsystem;

    public interface PPRNLSStringIF
    {
        string getInternalName();
        string getNLSName(CATSession iSession);
    }

    public interface PPRNLSStringArrayIF
    {
        int getNameCount();
        string getInternalName(int iIndex);
        string getNLSName(CATSession iSession, int i);
        string getNLSName(CATSession iSession, string internalName);
    }

    public interface PPRActivateIF
    {
        void activate();
        void activateAgain();
    }
}

namespace com.quavanex.PPRNBbase.resources
{
    public class PPRNBTraceNamesConstants
    {
        public const string TRACE_LCA_WIDGET = "LCAWidget";
    }
}

namespace com.quavanex.PPRNBbase.resource
{
    /// <summary>A Java properties file, read at once; java.io.IOException when it is missing.</summary>
    public class JExtProperties
    {
        private readonly System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>> _entries;

        public JExtProperties(string name, object x)
        {
            if (!System.IO.File.Exists(name)) throw new java.io.FileNotFoundException(name);
            _entries = com.quavanex.catjsystem.CATProperties.parse(System.IO.File.ReadAllText(name));
        }

        public string getProperty(string iKey)
        {
            return com.quavanex.catjsystem.CATProperties.get(_entries, iKey);
        }

        /// <summary>The integer value, or 0 when the key is missing or not a number.</summary>
        public int getIntProperty(string iKey)
        {
            int v;
            return int.TryParse((getProperty(iKey) ?? "").Trim(), out v) ? v : 0;
        }
    }
}

namespace com.quavanex.PPRNBbase.utils
{
    public class EncodeDecodeString
    {
        /// <summary>Undoes %XX escapes (UTF-8 bytes).</summary>
        public static string decode(string iString)
        {
            return iString == null ? null : System.Uri.UnescapeDataString(iString);
        }
    }

    public class ParametersServices
    {
        /// <summary>Splits on the separator, then each piece on its first equals character; a
        /// piece without one maps to the empty string.</summary>
        public static java.util.Hashtable extractParameters(string s, char sep, char eq)
        {
            java.util.Hashtable lTable = new java.util.Hashtable();
            if (s == null) return lTable;
            foreach (string lPiece in s.Split(sep))
            {
                int i = lPiece.IndexOf(eq);
                if (lPiece.Length > 0) lTable.put(i < 0 ? lPiece : lPiece.Substring(0, i), i < 0 ? "" : lPiece.Substring(i + 1));
            }
            return lTable;
        }
    }
}
