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
		public override bool forceDownload(ServletRequestInfo iRequestInfo) {
			return true;
		}

		public SessionDownloaderServlet() {
		}
	}
}
