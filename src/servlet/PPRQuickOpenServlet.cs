/*
 * Opens a portal page for the caller's session and renders the session's command window as HTML.
 * getDocumentManager makes sure the session has an HTML session manager and a command window,
 * creating and registering both on the first request. getPortalDocumentManager then acts on that
 * window. It reuses an active command that is itself a document manager, warns with a message box
 * when another kind of command is active, and activates a home page when nothing is active.
 * request always renders the command window itself, whatever getPortalDocumentManager returns.
 */
using System;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.catjdialog;
using com.quavanex.catjdialog.catjdghtml;
using com.quavanex.catjdialog.catjdghtml.impl;

namespace com.quavanex.PPRNBJdialog.servlet {

	public class PPRQuickOpenServlet : CATServlet {
		private static CATIMonitor _trace = CATTrace.getMonitor("PPRQuickOpenServlet");

		[com.ms.vjsharp.cor.JavaFlags(26)]
		private static CATDocumentManager getDocumentManager(CATSession iSession, CATServletRequest iRequest) {
			CATHTMLSessionManager lSessionManager = (CATHTMLSessionManager)CATSessionManager.getSessionManager(iSession);

			// First invocation: create a new CATSessionManager
			CATJdgFrameImpl lFrame = null;
			// A missing session manager means this session has not been served before; the new
			// manager is stored on the session so later requests find it.
			if(lSessionManager == null) {
				lFrame = CATJdgFrameImpl.newMainWindow();
				lSessionManager = new CATHTMLSessionManager(iSession, lFrame, iRequest.getBrowserProperties(), 1);
				CATSessionManager.setSessionManager(iSession, lSessionManager);
				if(_trace.isTracing(1))
					_trace.traceText("CATSessionManager created: " + lSessionManager);
			}
			else {
				if(_trace.isTracing(1))
					_trace.traceText("CATSessionManager found: " + lSessionManager);
			}

			// Create the main window if necessary
			CATDocumentManager lCommandWindow = lSessionManager.getCommandWindow((String)null);
			if(lCommandWindow == null) {
				lCommandWindow = lSessionManager.newCommandWindowCreated((String)null, false);
				// lFrame is non-null only when the session manager was created in this call, so
				// the new window becomes the frame's root only on that first request.
				if(lFrame != null)
					lFrame.setRoot(lCommandWindow);
				if(_trace.isTracing(1))
					_trace.traceText("CATDocumentManager created: " + lCommandWindow);
			}
			else {
				if(_trace.isTracing(1))
					_trace.traceText("CATDocumentManager found: " + lCommandWindow);
			}

			return lCommandWindow;
		}

		[com.ms.vjsharp.cor.JavaFlags(26)]
		private static CATDocumentManager getPortalDocumentManager(CATSession iSession, CATDocumentManager docMgr, String iApplication, String iHomePage) {
			CATDialog lActiveCommand = docMgr.getActiveCommand();
			CATDocumentManager lDocMgr = docMgr;

			if(lActiveCommand != null) {
				if(_trace.isTracing(1))
					_trace.traceText("Active Command:" + lActiveCommand.getName());

				// An active command is running
				if(lActiveCommand is CATDocumentManager)
					lDocMgr = (CATDocumentManager)lActiveCommand;
				else {
					// Standard command:
					// Popup an error message to warn the user to quit the current page
					CATMessageCatalog msgCatalog = iSession.getMessageCatalog();
					// Title and details come from the session's message catalog and fall back to
					// built-in English text when a key is missing.
					String lTitle = msgCatalog.get("PPRQuickOpen", "ActiveCommandExit.Title");
					if(lTitle == null) lTitle = "Quit Active Command.";
					String lDetails = msgCatalog.get("PPRQuickOpen", "ActiveCommandExit.Details");
					if(lDetails == null) lDetails = "Quit the current page before performing a new action!";
					docMgr.MessageBox(lTitle, lDetails, 1);
				}
			}
			else {
				//No active activity
				if(iHomePage == null)
					iHomePage = "ENOVIA3dcom";

				// Activate home page
				if(iHomePage != null) {
					if(_trace.isTracing(1))
						_trace.traceText("activate home page:" + iHomePage);
					// The activated page becomes the returned document manager; without a HomePage
					// request parameter a fixed default page name is used.
					lDocMgr = (CATDocumentManager)docMgr.activate(iHomePage, (String)null);
				}
			}
			return lDocMgr;
		}

		public PPRQuickOpenServlet() {
		}

		/// <summary>
		/// Opens the portal in the session's command window and renders that window to the request.
		/// </summary>
		public override void request(String iPath, CATSession iSession, CATServletRequest iRequest) {
			// This must run first, because it creates the session manager that the lookup below
			// relies on.
			CATDocumentManager lCommandWindow = getDocumentManager(iSession, iRequest);
			getPortalDocumentManager(iSession, lCommandWindow, iRequest.getParameter("Application"), iRequest.getParameter("HomePage"));

			CATHTMLSessionManager lSessionManager = (CATHTMLSessionManager)CATSessionManager.getSessionManager(iSession);
			CATHTMLRenderer lHTMLRenderer = (CATHTMLRenderer)lSessionManager.getRenderer(lCommandWindow, "html");
			lHTMLRenderer.render(iRequest.getOutput(), iRequest.getRequestURI(), iRequest.getParameters());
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
