using System;
using com.quavanex.catjsystem;

namespace com.quavanex.PPRNBJdialog.servlet {

	/// <summary>
	/// Serves session-held content under the path name, always as an attachment.
	/// </summary>
	public class SessionDownloaderServlet : DownloadServletBase {
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override String getMimeType(ServletRequestInfo iRequestInfo) {
			// removeProperty makes the stored MIME type single-use. A second download of the same
			// path falls back to text/plain.
			String lMimeType = (String)iRequestInfo._session.removeProperty(iRequestInfo._pathInfo + ".mimetype");
			if(lMimeType == null)
				lMimeType = "text/plain";
			return lMimeType;
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override String getFilename(ServletRequestInfo iRequestInfo) {
			// The path itself becomes the download filename.
			return iRequestInfo._pathInfo;
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override String getMsgCatalog(ServletRequestInfo iRequestInfo) {
			return null;
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public override void sendData(ServletRequestInfo iRequestInfo) {
			// The content is held in the session under the path: bytes as they are, a string as
			// UTF-8. With none held, the error page is written as for a refused path.
			Object lData = iRequestInfo._session.getProperty(iRequestInfo._pathInfo);
			byte[] lBytes = (lData is String) ? System.Text.Encoding.UTF8.GetBytes((String)lData) : lData as byte[];
			if(lBytes == null)
				writeError(iRequestInfo, "Message.ServletError");
			else
				iRequestInfo._request.getOutput().write(lBytes);
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override bool forceDownload(ServletRequestInfo iRequestInfo) {
			return true;
		}

		public SessionDownloaderServlet() {
		}
	}
}
