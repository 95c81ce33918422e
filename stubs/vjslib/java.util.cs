// Stand-in for the J# class library: java.util, with Java's behaviour for the members that src/
// calls. Hashtable keeps its keys in insertion order, one of the orders Java allows.
using System.Collections.Generic;

namespace java.util
{
    public interface Enumeration
    {
        bool hasMoreElements();
        object nextElement();
    }

    /// <summary>Walks a snapshot of a list.</summary>
    internal class ListEnumeration : Enumeration
    {
        private readonly object[] _items;
        private int _next;
        internal ListEnumeration(IEnumerable<object> iItems) { _items = new List<object>(iItems).ToArray(); }
        public bool hasMoreElements() { return _next < _items.Length; }
        public object nextElement()
        {
            // Running past the end throws InvalidOperationException here, unlike Java's
            // NoSuchElementException.
            if (_next >= _items.Length) throw new global::System.InvalidOperationException("NoSuchElementException");
            return _items[_next++];
        }
    }

    public class Hashtable
    {
        private readonly Dictionary<object, object> _map = new Dictionary<object, object>();
        private readonly List<object> _keys = new List<object>();

        /// <summary>
        /// A null key gives null here, and containsKey and remove behave the same way, unlike Java,
        /// which throws NullPointerException.
        /// </summary>
        public object get(object iKey) { object v; return iKey != null && _map.TryGetValue(iKey, out v) ? v : null; }

        public object put(object iKey, object iValue)
        {
            if (iKey == null || iValue == null) throw new global::System.NullReferenceException("Hashtable.put");
            object old = get(iKey);
            if (old == null) _keys.Add(iKey);
            _map[iKey] = iValue;
            return old;
        }

        public object remove(object iKey)
        {
            object old = get(iKey);
            if (old != null) { _map.Remove(iKey); _keys.Remove(iKey); }
            return old;
        }

        public int size() { return _keys.Count; }
        public bool containsKey(object iKey) { return iKey != null && _map.ContainsKey(iKey); }
        public Enumeration keys() { return new ListEnumeration(_keys); }

        public override string ToString()
        {
            var parts = new List<string>();
            foreach (object k in _keys) parts.Add(k + "=" + _map[k]);
            return "{" + string.Join(", ", parts) + "}";
        }
    }

    public class Vector
    {
        private readonly List<object> _items;
        public Vector() { _items = new List<object>(); }
        /// <summary>
        /// A negative capacity is raised to zero here, unlike Java, which throws
        /// IllegalArgumentException.
        /// </summary>
        public Vector(int n) { _items = new List<object>(global::System.Math.Max(n, 0)); }

        public void addElement(object o) { _items.Add(o); }
        public bool add(object o) { _items.Add(o); return true; }
        public int size() { return _items.Count; }
        public object elementAt(int iIndex) { return _items[iIndex]; }
        /// <summary>
        /// The enumeration walks a snapshot taken here, unlike Java's Vector enumeration, which
        /// reflects later changes.
        /// </summary>
        public Enumeration elements() { return new ListEnumeration(_items); }
        public void copyInto(object[] a) { _items.CopyTo(a); }
        public bool contains(object o) { return _items.Contains(o); }
        public int indexOf(object o) { return _items.IndexOf(o); }
        public void removeElementAt(int iIndex) { _items.RemoveAt(iIndex); }
        public bool removeElement(object o) { return _items.Remove(o); }
        public object firstElement() { return _items[0]; }
        public object lastElement() { return _items[_items.Count - 1]; }
        public override string ToString() { return "[" + string.Join(", ", _items) + "]"; }
    }

    /// <summary>Splits on any of the delimiter characters; empty tokens are skipped.</summary>
    public class StringTokenizer
    {
        private readonly string[] _tokens;
        private int _next;
        public StringTokenizer(string s, string d) { _tokens = s.Split(d.ToCharArray(), global::System.StringSplitOptions.RemoveEmptyEntries); }
        public bool hasMoreTokens() { return _next < _tokens.Length; }
        public string nextToken()
        {
            if (_next >= _tokens.Length) throw new global::System.InvalidOperationException("NoSuchElementException");
            return _tokens[_next++];
        }
        public object nextElement() { return nextToken(); }
    }
}
