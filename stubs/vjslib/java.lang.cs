// Stand-in for the J# class library: java.lang and java.lang.reflect, with Java's behaviour for the
// members that src/ calls.
namespace java.lang
{
    public class Throwable : global::System.Exception
    {
        public Throwable() { }
        public Throwable(string iMessage) : base(iMessage) { }
        public Throwable(string iMessage, global::System.Exception iCause) : base(iMessage, iCause) { }
        /// <summary>
        /// A Throwable made without a message gives .NET's default text here, unlike Java, which
        /// returns null.
        /// </summary>
        public virtual string getMessage() { return Message; }
        public virtual void printStackTrace() { printStackTrace(System.err); }
        public virtual void printStackTrace(java.io.PrintStream s) { s.println(ToString()); }
    }

    public class Exception : Throwable
    {
        public Exception() { }
        public Exception(string iMessage) : base(iMessage) { }
        public Exception(string iMessage, global::System.Exception iCause) : base(iMessage, iCause) { }
    }

    public class ClassNotFoundException : Exception { public ClassNotFoundException(string s) : base(s) { } }
    public class NoSuchMethodException : Exception { public NoSuchMethodException(string s) : base(s) { } }
    public class IllegalAccessException : Exception { public IllegalAccessException(string s) : base(s) { } }
    public class InstantiationException : Exception { public InstantiationException(string s) : base(s) { } }

    public class Character
    {
        public static bool isDigit(char c) { return char.IsDigit(c); }
    }

    /// <summary>A class object over a .NET type; forName searches the application's assemblies.</summary>
    public class Class
    {
        private static bool _folderLoaded;
        private static readonly global::System.Collections.Generic.Dictionary<string, global::System.Type> _found =
            new global::System.Collections.Generic.Dictionary<string, global::System.Type>();
        internal readonly global::System.Type _type;

        private Class(global::System.Type t) { _type = t; }

        public static Class FromType(global::System.Type t) { return t == null ? null : new Class(t); }

        /// <summary>The .NET type of that full name in the application's assemblies, or null.</summary>
        internal static global::System.Type findType(string iName)
        {
            lock (_found)
            {
                global::System.Type t = null;
                if (iName == null || _found.TryGetValue(iName, out t)) return t;
                foreach (var a in global::System.AppDomain.CurrentDomain.GetAssemblies())
                    if ((t = a.GetType(iName, false)) != null) break;
                // Like a class path: the application's assemblies not loaded yet are loaded once.
                if (t == null && !_folderLoaded)
                {
                    _folderLoaded = true;
                    foreach (string f in global::System.IO.Directory.GetFiles(global::System.AppContext.BaseDirectory, "*.dll"))
                        try { global::System.Reflection.Assembly.LoadFrom(f); } catch (global::System.Exception) { }
                    return findType(iName);
                }
                if (t != null) _found[iName] = t;
                return t;
            }
        }

        /// <summary>
        /// A null name ends in ClassNotFoundException here, unlike Java, which throws
        /// NullPointerException.
        /// </summary>
        public static Class forName(string iName)
        {
            global::System.Type t = findType(iName);
            if (t == null) throw new ClassNotFoundException(iName);
            return new Class(t);
        }

        public bool isAssignableFrom(Class c) { return _type.IsAssignableFrom(c._type); }

        /// <summary>
        /// A null array throws here, unlike Java, which treats it as an empty parameter list.
        /// </summary>
        public reflect.Constructor getConstructor(Class[] p)
        {
            var types = new global::System.Type[p.Length];
            for (int i = 0; i < p.Length; i++) types[i] = p[i]._type;
            var ctor = _type.GetConstructor(types);
            if (ctor == null) throw new NoSuchMethodException(_type.FullName + ".<init>");
            return new reflect.Constructor(ctor);
        }

    }

    public class StringBuffer
    {
        private readonly global::System.Text.StringBuilder _sb;
        public StringBuffer() { _sb = new global::System.Text.StringBuilder(); }
        public StringBuffer(int n) { _sb = new global::System.Text.StringBuilder(n); }
        public StringBuffer(string iString) { _sb = new global::System.Text.StringBuilder(iString); }
        public StringBuffer append(string iString) { _sb.Append(iString ?? "null"); return this; }
        public StringBuffer append(char c) { _sb.Append(c); return this; }
        public StringBuffer append(bool iFlag) { _sb.Append(iFlag ? "true" : "false"); return this; }
        public StringBuffer append(int iIndex) { _sb.Append(iIndex); return this; }
        public override string ToString() { return _sb.ToString(); }
    }

    /// <summary>System.out and System.err write to the console; getProperty answers file.separator
    /// and os.name, and otherwise the environment variable of that name.</summary>
    public class System
    {
        public static java.io.PrintStream @out = new java.io.PrintStream(global::System.Console.Out);
        public static java.io.PrintStream err = new java.io.PrintStream(global::System.Console.Error);

        public static string getProperty(string iKey) { return getProperty(iKey, null); }

        /// <summary>
        /// Keys other than these two fall back to environment variables here, unlike Java, which
        /// reads only its system properties. os.name gives the runtime's full OS description,
        /// version included, whereas Java gives the OS name.
        /// </summary>
        public static string getProperty(string iKey, string iDefault)
        {
            string v;
            if (iKey == "file.separator") v = global::System.IO.Path.DirectorySeparatorChar.ToString();
            else if (iKey == "os.name") v = global::System.Runtime.InteropServices.RuntimeInformation.OSDescription;
            else v = global::System.Environment.GetEnvironmentVariable(iKey);
            return v ?? iDefault;
        }
    }
}

namespace java.lang.reflect
{
    public class InvocationTargetException : java.lang.Exception
    {
        /// <summary>
        /// The message is taken from the cause here, unlike Java, where getMessage of this
        /// exception is null.
        /// </summary>
        public InvocationTargetException(global::System.Exception iCause) : base(iCause.Message, iCause) { }
    }

    public class Constructor
    {
        private readonly global::System.Reflection.ConstructorInfo _ctor;
        internal Constructor(global::System.Reflection.ConstructorInfo c) { _ctor = c; }

        public object newInstance(object[] a)
        {
            if (_ctor.DeclaringType.IsAbstract || _ctor.DeclaringType.IsInterface)
                throw new java.lang.InstantiationException(_ctor.DeclaringType.FullName);
            if (!_ctor.IsPublic) throw new java.lang.IllegalAccessException(_ctor.DeclaringType.FullName);
            try { return _ctor.Invoke(a); }
            catch (global::System.Reflection.TargetInvocationException e) { throw new InvocationTargetException(e.InnerException); }
        }
    }
}
