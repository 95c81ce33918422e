// Stand-in for the framework's servlet layer: the servlet base, the request that the host builds
// and reads back afterwards, the servlet manager's URIs and cookies.
namespace com.quavanex.catjsystem
{
    public abstract class CATServlet
    {
        public string _name;
        public CATServlet() { _name = GetType().Name; }
        public abstract void request(string iPath, CATSession iSession, CATServletRequest iRequest);
        public new virtual object MemberwiseClone() { return base.MemberwiseClone(); }
    }

    public class CATServletRequest
    {
        private readonly string _method, _uri, _userAgent;
        private readonly java.util.Hashtable _parameters;
        private readonly System.IO.MemoryStream _body = new System.IO.MemoryStream();
        private readonly java.util.Hashtable _headers = new java.util.Hashtable();
        private string _contentType, _redirect;
        private bool _cache = true;

        /// <summary>Host side: a request with its method, URI, parameters and User-Agent.</summary>
        public CATServletRequest(string iMethod, string iURI, java.util.Hashtable iParameters, string iUserAgent)
        {
            _method = iMethod; _uri = iURI; _userAgent = iUserAgent;
            _parameters = iParameters ?? new java.util.Hashtable();
        }

        public string getMethod() { return _method; }
        public string getRequestURI() { return _uri; }
        public java.util.Hashtable getParameters() { return _parameters; }
        public string getParameter(string iName) { return (string)_parameters.get(iName); }
        public object getBrowserProperties() { return new com.quavanex.catjdialog.catjdghtml.CATBrowser(_userAgent); }
        public java.io.OutputStream getOutput() { return new java.io.StreamOutput(_body); }
        public void setContentType(string iString) { _contentType = iString; }
        public void setCache(bool iFlag) { _cache = iFlag; }
        public void setHeader(string iName, string iValue) { _headers.put(iName, iValue); }
        public void sendFullRedirect(string url) { _redirect = url; }

        // Host side: what the servlet set and wrote.
        public string getContentType() { return _contentType; }
        public bool getCache() { return _cache; }
        public string getHeader(string iName) { return (string)_headers.get(iName); }
        public string getRedirect() { return _redirect; }
        public byte[] getBodyBytes() { return _body.ToArray(); }
        public string getBody() { return System.Text.Encoding.UTF8.GetString(_body.ToArray()); }
    }

    public class CATServletManager
    {
        /// <summary>The path under which the framework's servlets are served.</summary>
        public static string _base = "/jdialog/";

        public static string getURI(CATSession iSession, string p) { return _base + p; }
    }

    public class CATCookie
    {
        private readonly string _name, _value;
        public CATCookie(string iName, string iValue) { _name = iName; _value = iValue; }
        public string getName() { return _name; }
        public string getValue() { return _value; }
    }
}
