/*
 * Serves one download per request through a fixed sequence of hooks. request strips a leading
 * slash, wraps the call in a ServletRequestInfo and asks parsePathInfo whether the path is
 * acceptable. A refused path gets the error page from writeError. Otherwise a non-null getURL
 * turns the request into a redirect; only without one are the MIME type and a Content-disposition
 * header set before sendData writes the body. Subclasses supply the MIME type, file name, data and
 * message catalog, and may override the other hooks.
 */
using System;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.catjdialog;
using com.quavanex.catjdialog.catjdghtml;

namespace com.quavanex.PPRNBJdialog.servlet {

	public abstract class DownloadServletBase : CATServlet {
		[com.ms.vjsharp.cor.JavaFlags(12)]
		public static CATIMonitor _trace = CATTrace.getMonitor("DownloadServletBase");

		[com.ms.vjsharp.cor.JavaFlags(1028)]
		public abstract String getMimeType(ServletRequestInfo iRequestInfo);

		[com.ms.vjsharp.cor.JavaFlags(1028)]
		public abstract String getFilename(ServletRequestInfo iRequestInfo);

		[com.ms.vjsharp.cor.JavaFlags(1028)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public abstract void sendData(ServletRequestInfo iRequestInfo);

		[com.ms.vjsharp.cor.JavaFlags(1028)]
		public abstract String getMsgCatalog(ServletRequestInfo iRequestInfo);

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual bool parsePathInfo(ServletRequestInfo iRequestInfo) {
			return true;
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual java.net.URL getURL(ServletRequestInfo iRequestInfo) {
			return null;
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual bool forceDownload(ServletRequestInfo iRequestInfo) {
			// Only the value "true", in any letter case, asks for an attachment: "TRUE" counts,
			// while "yes" or a missing parameter gives inline.
			String lForceDwn = iRequestInfo._request.getParameter("forceDownload");
			if(lForceDwn != null && String.Equals("true", lForceDwn, StringComparison.OrdinalIgnoreCase))
				return true;
			else
				return false;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public override void request(String iPathInfo, CATSession iSession, CATServletRequest iRequest) {
			// A leading slash is stripped so subclasses see a bare name, for example "/report.txt"
			// becomes "report.txt".
			if((iPathInfo != null) && (iPathInfo.Length > 0) && (iPathInfo[0] == '/'))
				iPathInfo = iPathInfo.Substring(1);
			_trace.traceText("iPathInfo = " + iPathInfo);
			ServletRequestInfo lRequestInfo = new ServletRequestInfo(iRequest, iSession, iPathInfo);
			_trace.traceText("_request.getMethod() = " + lRequestInfo._request.getMethod());

			if(!parsePathInfo(lRequestInfo)) {
				_trace.traceText("invalid path info: " + iPathInfo);
				writeError(lRequestInfo, "Message.ServletError");
			} else {
				java.net.URL lURL = getURL(lRequestInfo);

				if(lURL != null) {
					lRequestInfo._request.sendFullRedirect(lURL.ToString());
				} else {
					String lMimeType = getMimeType(lRequestInfo);
					_trace.traceText("mimeType = " + lMimeType);

					if(lMimeType != null)
						lRequestInfo._request.setContentType(lMimeType);

					String lFileName = getFilename(lRequestInfo);
					_trace.traceText("fileName = [" + lFileName + "]");

					// Headers are set here, before sendData, because they must go out ahead of the
					// body.
					if(lFileName != null) {
						// The name is percent-encoded so that non-ASCII characters survive inside
						// the quoted header value.
						lFileName = encodeFileName(lFileName);
						_trace.traceText("fileName encoded = [" + lFileName + "]");
						if(forceDownload(lRequestInfo))
							lRequestInfo._request.setHeader("Content-disposition", "attachment; filename=\"" + lFileName + "\"");
						else
							lRequestInfo._request.setHeader("Content-disposition", "inline; filename=\"" + lFileName + "\"");
					}
					sendData(lRequestInfo);
				}
			}
		}

		/// <summary>
		/// Keeps characters below 128 as they are and writes every other character as its UTF-8
		/// bytes, each as '%' plus two upper-case hex digits; for example "café.txt" becomes
		/// "caf%C3%A9.txt".
		/// </summary>
		private static String encodeFileName(String iString) {
			try {
				char[] lCharBuffer = iString.ToCharArray();
				// A non-ASCII character grows to several bytes of three characters each, so the
				// buffer starts at twice the length, and at least 128.
				System.Text.StringBuilder sb             = new System.Text.StringBuilder(Math.Max(iString.Length*2, 128));
				for (int i = 0; i < lCharBuffer.Length; i++) {
					if (lCharBuffer[i] < 128) {
						sb.Append(lCharBuffer[i]);
					}
					else {
						// A surrogate pair is encoded as one code point.
						int lLength = (Char.IsHighSurrogate(lCharBuffer[i]) && i + 1 < lCharBuffer.Length) ? 2 : 1;
						byte[] lBytes = System.Text.Encoding.UTF8.GetBytes(new String(lCharBuffer, i ,lLength));
						// Skips the low half of a surrogate pair that was just encoded together
						// with its high half.
						i += lLength - 1;
						for (int j = 0; j < lBytes.Length; j++) {
							String lHexString = ((int)lBytes[j]).ToString("X");
							// Bytes below 16 give one hex digit and need a leading zero; for
							// example 10 gives "A", which is padded to "0A".
							if(lHexString.Length == 1)
								lHexString = "0" + lHexString;
							else if(lHexString.Length > 2)
								lHexString = lHexString.Substring(lHexString.Length - 2);
							sb.Append('%');
							sb.Append(lHexString.ToUpper());
						}
					}
				}
				return sb.ToString();
			}
			catch(System.Exception lExceptionCatched) {
				// On any failure the name is sent unencoded rather than failing the request.
				System.Console.Out.WriteLine(lExceptionCatched);
				return iString;
			}
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void writeError(ServletRequestInfo iRequestInfo, String iTitleKey) {
			try {
				CATHTMLSessionManager lSessionManager = (CATHTMLSessionManager)CATSessionManager.getSessionManager(iRequestInfo._session);

				// Get the command window
				String lWindowType = null;
				CATDocumentManager docMgr = lSessionManager.getCommandWindow(lWindowType);
				_trace.traceText("docMgr = " + docMgr);
				if(docMgr == null) {
					return;
				}

				// The message box must be stacked before rendering so that the rendered page shows
				// it.
				docMgr.stack("lcaMessageBox", "");
				_trace.traceText("_name = " + _name);

				CATHTMLRenderer lHTMLRenderer = (CATHTMLRenderer)lSessionManager.getRenderer(docMgr, "html");
				_trace.traceText("renderer = " + lHTMLRenderer);
				if(lHTMLRenderer == null)
					return;

				String lServletURI = iRequestInfo._request.getRequestURI();
				_trace.traceText("servletURI = " + lServletURI);

				lHTMLRenderer.render(iRequestInfo._request.getOutput(), lServletURI, iRequestInfo._request.getParameters());
			}
			catch(java.io.IOException e) {
				// An I/O error while rendering is only traced, so the caller gets no exception.
				_trace.traceText(e.getMessage());
			}
		}

		public DownloadServletBase() {
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		public override Object MemberwiseClone() {
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override String ToString() {
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
