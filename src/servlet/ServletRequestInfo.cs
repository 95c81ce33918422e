/*
 * Carries one download request through the hooks of DownloadServletBase: the request, the session
 * and the path as request passes it. It also holds a table of extra parameters that one hook can
 * fill for later hooks to read.
 */
using System;
using com.quavanex.catjsystem;

namespace com.quavanex.PPRNBJdialog.servlet {

	public class ServletRequestInfo {
		public String _pathInfo;
		public CATSession _session;
		public CATServletRequest _request;
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public java.util.Hashtable _addlParms;

		public ServletRequestInfo(CATServletRequest iRequest, CATSession iSession, String iPathInfo) {
			_request = iRequest;
			_session = iSession;
			_pathInfo = iPathInfo;
			_addlParms = null;
		}

		/// <summary>
		/// The table is created on first use, and the previous value for the key, or null, is
		/// returned, as java.util.Hashtable.put does.
		/// </summary>
		public virtual Object addParameter(Object iKey, Object iValue) {
			if(_addlParms == null) _addlParms = new java.util.Hashtable();
			return _addlParms.put(iKey, iValue);
		}

		public virtual Object getParameter(Object iKey, Object iDefault) {
			// Both a table that was never created and a missing key give the default.
			if(_addlParms == null) return iDefault;

			Object lValue = _addlParms.get(iKey);
			if(lValue == null) return iDefault;

			return lValue;
		}

		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual Object MemberwiseClone() {
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override String ToString() {
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
