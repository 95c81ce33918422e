// Stand-in for the J# runtime support (com.ms.vjsharp.*): the attributes the translated code
// carries and the helpers it calls.
namespace com.ms.vjsharp.cor
{
    using System;

    [AttributeUsage(AttributeTargets.All)]
    public class InnerAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.All)]
    public class JavaFlagsAttribute : Attribute { public JavaFlagsAttribute(int f) { } }

    [AttributeUsage(AttributeTargets.All)]
    public class JavaInterfaceAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.All)]
    public class JavaInterfacesAttribute : Attribute { public JavaInterfacesAttribute(string iString) { } }

    [AttributeUsage(AttributeTargets.All)]
    public class JavaThrownExceptionsAttribute : Attribute { public JavaThrownExceptionsAttribute(string iString) { } }
}

namespace com.ms.vjsharp.lang
{
    public class ObjectImpl
    {
        /// <summary>The callers return their own MemberwiseClone; this only stands for Java's check.</summary>
        public static object clone(object o) { return o; }

        /// <summary>Java's Object.toString: class name, '@', hash code in hexadecimal.</summary>
        public static string jloToString(object o)
        {
            return o.GetType().FullName + "@" + global::System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(o).ToString("x");
        }
    }

    public class StringImpl
    {
        public static string valueOf(int iIndex) { return iIndex.ToString(global::System.Globalization.CultureInfo.InvariantCulture); }
        public static string replace(string s, char a, char b) { return s.Replace(a, b); }
    }

    public class ThrowableWrapper
    {
        /// <summary>A .NET exception that is not a Java one is wrapped as a java.lang.Exception.</summary>
        public static java.lang.Throwable wrapThrowable(global::System.Exception e)
        {
            return e as java.lang.Throwable ?? new java.lang.Exception(e.Message, e);
        }
    }
}
