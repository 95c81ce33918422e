// Stand-in for the J# class library: java.io and java.net, with Java's behaviour for the members
// that src/ calls.
namespace java.io
{
    public class IOException : java.lang.Exception
    {
        public IOException(string iMessage) : base(iMessage) { }
    }

    public class FileNotFoundException : IOException
    {
        public FileNotFoundException(string iMessage) : base(iMessage) { }
    }

    public abstract class OutputStream
    {
        public abstract void write(byte[] b, int off, int len);
        public virtual void write(byte[] b) { write(b, 0, b.Length); }
        public virtual void flush() { }
        public virtual void close() { }
    }

    /// <summary>An output stream over a .NET stream.</summary>
    internal class StreamOutput : OutputStream
    {
        internal readonly global::System.IO.Stream _stream;
        internal StreamOutput(global::System.IO.Stream s) { _stream = s; }
        public override void write(byte[] b, int off, int len) { _stream.Write(b, off, len); }
        public override void flush() { _stream.Flush(); }
        public override void close() { _stream.Dispose(); }
    }

    public class FileOutputStream : OutputStream
    {
        private readonly StreamOutput _out;
        public FileOutputStream(string iName) { _out = new StreamOutput(open(iName)); }
        public override void write(byte[] b, int off, int len) { _out.write(b, off, len); }
        public override void flush() { _out.flush(); }
        public override void close() { _out.close(); }

        private static global::System.IO.Stream open(string iName)
        {
            try { return new global::System.IO.FileStream(iName, global::System.IO.FileMode.Create); }
            catch (global::System.IO.IOException) { throw new FileNotFoundException(iName); }
            catch (global::System.UnauthorizedAccessException) { throw new FileNotFoundException(iName); }
        }
    }

    /// <summary>System.out and System.err: lines go to a console writer.</summary>
    public class PrintStream : OutputStream
    {
        private readonly global::System.IO.TextWriter _writer;
        internal PrintStream(global::System.IO.TextWriter w) { _writer = w; }
        public override void write(byte[] b, int off, int len) { _writer.Write(global::System.Text.Encoding.UTF8.GetString(b, off, len)); }
        /// <summary>
        /// A null string writes an empty line here, unlike Java, which prints "null".
        /// </summary>
        public void println(string iString) { _writer.WriteLine(iString); }
    }

    public abstract class Writer
    {
        public abstract void write(string iString);
        public virtual void flush() { }
        public virtual void close() { flush(); }
    }

    public class StringWriter : Writer
    {
        private readonly global::System.Text.StringBuilder _sb = new global::System.Text.StringBuilder();
        public override void write(string iString) { _sb.Append(iString); }
        public override string ToString() { return _sb.ToString(); }
    }

    /// <summary>Encodes characters to the stream; "UTF8" is Java's name for UTF-8.</summary>
    public class OutputStreamWriter : Writer
    {
        private readonly OutputStream _out;
        private readonly global::System.Text.Encoding _encoding;

        public OutputStreamWriter(OutputStream o, string enc)
        {
            _out = o;
            // An unknown encoding name throws .NET's ArgumentException here, unlike Java, which
            // throws UnsupportedEncodingException.
            _encoding = enc.Replace("-", "").ToUpperInvariant() == "UTF8" ? new global::System.Text.UTF8Encoding(false)
                : global::System.Text.Encoding.GetEncoding(enc);
        }

        public override void write(string iString) { _out.write(_encoding.GetBytes(iString)); }
        public override void flush() { _out.flush(); }
        public override void close() { _out.close(); }
    }

    public class PrintWriter : Writer
    {
        private readonly OutputStreamWriter _writer;
        public PrintWriter(OutputStream o) { _writer = new OutputStreamWriter(o, "UTF8"); }
        /// <summary>
        /// Write errors propagate here, unlike Java's PrintWriter, which never throws them and only
        /// sets an error flag.
        /// </summary>
        public override void write(string iString) { _writer.write(iString); }
        public void println(string iString) { write(iString + global::System.Environment.NewLine); }
        public override void flush() { _writer.flush(); }
        public override void close() { _writer.close(); }
    }
}

namespace java.net
{
    public class URL
    {
        private readonly string _spec;
        /// <summary>
        /// Any string is accepted here, unlike Java, which throws MalformedURLException for a
        /// malformed spec.
        /// </summary>
        public URL(string iSpec) { _spec = iSpec; }
        public override string ToString() { return _spec; }
    }
}
