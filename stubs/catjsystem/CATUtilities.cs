// Stand-in for the framework's system layer: string and sort utilities, and XML nodes.
namespace com.quavanex.catjsystem
{
    public class CATUtilities
    {
        /// <summary>Escapes a string for a quoted JavaScript literal.</summary>
        public static string encodeToJsString(string iString)
        {
            if (iString == null) return "";
            return iString.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\"", "\\\"").Replace("\n", "\\n").Replace("\r", "\\r");
        }
    }

    /// <summary>Compares strings, ignoring case or not.</summary>
    public class CATComparator : System.Collections.IComparer
    {
        private readonly bool _ignoreCase;
        internal CATComparator(bool iIgnoreCase) { _ignoreCase = iIgnoreCase; }
        public int Compare(object a, object b)
        {
            return string.Compare((string)a, (string)b, _ignoreCase ? System.StringComparison.OrdinalIgnoreCase : System.StringComparison.Ordinal);
        }
    }

    public class CATSortServices
    {
        public static CATComparator getStringComparator(bool iFlag) { return new CATComparator(iFlag); }

        /// <summary>Sorts in place, ascending when the flag is set.</summary>
        public static void sort(object[] a, CATComparator comparator, bool b)
        {
            System.Array.Sort(a, comparator);
            if (!b) System.Array.Reverse(a);
        }
    }

    public interface CATXMLNode
    {
        string getAttr(string iName, string iDefault);
    }
}

namespace com.quavanex.catjsystem.catjsyxmlapp
{
    public class CATXmlDefaultNode : CATXMLNode
    {
        internal readonly System.Xml.XmlElement _element;

        /// <summary>Host side: a node over an XML element.</summary>
        public CATXmlDefaultNode(System.Xml.XmlElement iElement) { _element = iElement; }

        public string getTag() { return _element.Name; }
        public string getAttr(string iName, string iDefault) { return _element.HasAttribute(iName) ? _element.GetAttribute(iName) : iDefault; }

        public java.util.Enumeration getChildren()
        {
            var lChildren = new System.Collections.Generic.List<object>();
            foreach (System.Xml.XmlNode n in _element.ChildNodes)
                if (n is System.Xml.XmlElement) lChildren.Add(new CATXmlDefaultNode((System.Xml.XmlElement)n));
            return new java.util.ListEnumeration(lChildren);
        }
    }
}

namespace com.quavanex.catjsystem.catjsymonitor
{
    public interface CATIMonitor
    {
        const int traceFramework = 2;
        bool isTracing(int level);
        void traceText(string iString);
        void traceException(string s, java.lang.Throwable t);
    }
}
