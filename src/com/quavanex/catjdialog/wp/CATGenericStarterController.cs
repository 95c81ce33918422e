/*
 * Fills a static command container with the commands whose DefaultPos property names this
 * starter's id, and passes document-changed notifications on to the children of the quick-apps
 * frame. The string constructor takes the id from the first parameter and puts the remaining ones
 * into a group table. onCreate hands that table to the command description server to limit the
 * command list. The public fields _container and _quickapps are assigned from outside: onCreate
 * needs _container set, while onDocumentChanged does nothing until _quickapps is set.
 */
using System;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsymonitor;

namespace com.quavanex.catjdialog.wp {

	public class CATGenericStarterController {
		private static CATIMonitor _trace = CATTrace.getMonitor("CATGenericStarterController");

		public CATStaticCommandContainer _container;
		public CATFrame _quickapps;
		public CATToolbar _toolbar;
		public CATFrame _tools;
		/// <summary>
		/// Each group name is both key and value; the table stays null when the constructor gets
		/// null.
		/// </summary>
		private java.util.Hashtable _groups;
		private int _id;

		public CATGenericStarterController() {
		}

		public CATGenericStarterController(String[] iParams) {
			if(iParams == null)
				System.Console.Out.WriteLine(" -> null");
			else {
				// The first entry must be a base-10 integer; for example "3" gives id 3, which
				// onCreate matches against "area3".
				_id = Convert.ToInt32(iParams[0], 10);
				System.Console.Out.WriteLine("_id du Starter: " + _id);
			}

			if(iParams != null) {
				for(int i = 1; i < iParams.Length; i++)
					System.Console.Out.WriteLine(" -> " + iParams[i]);
			}
			else
				System.Console.Out.WriteLine(" -> null");

			if(iParams != null) {
				this._groups = new java.util.Hashtable();
				for(int i = 1; i < iParams.Length; i++)
					this._groups.put(iParams[i], iParams[i]);
			}
		}

		public virtual void onCreate(CATDialog iDialog, CATNotification iNotification, Object iData) {
			CATSession lSession = iDialog.getSession();
			// The server is looked up through the container's session environment, so _container
			// must be assigned before this runs.
			CATCommandDescriptionServer lServer = (CATCommandDescriptionServer)catjsystem.CATServerManager.getServer(_container.getSession().getEnv(), "CATJdgCmdDesc");

			// Get all commands
			String[] lCommands = lServer.getAllCommandsWithInfo(lSession, _groups);

			// Build list of default commands
			for(int i = 0; i < lCommands.Length; i++) {
				// Commands with no DefaultPos are not starter candidates and are skipped.
				String lStr = lServer.getCommandProperty(lSession, lCommands[i], "DefaultPos");
				if(lStr == null) {
					continue;
				}

				// The match is case-insensitive. "Area3" and "AREA3" both count for id 3; "area13"
				// does not.
				lStr = lStr.ToLower(System.Globalization.CultureInfo.InvariantCulture);
				if(lStr.Equals("area" + Convert.ToString(_id, 10), StringComparison.Ordinal)) {
					_trace.traceText("--> add a Starter command: [" + lCommands[i] + "]");
					if(lServer.getCommandProperty(lSession, lCommands[i], "Starter") == null)
						_trace.traceText("Warning: command [" + lCommands[i] + "] is marked as DefaultPos='" + lStr + "' but not specified to be a 'Starter'.");

					// The text after "area" is the id. The resulting value is not used further here.
					int lOffset = Convert.ToInt32(lStr.Substring(4), 10);
					String lDefaultDoc = lServer.getCommandProperty(lSession, lCommands[i], "DefaultDoc");
					// A failure to add one command is caught and at most traced, so the remaining
					// matching commands are still added.
					try {
						_container.addCommand(lCommands[i], lDefaultDoc);
					}
					catch(System.Exception lExceptionCatched) {
						java.lang.Throwable e = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(lExceptionCatched);
						if(_trace.isTracing(0)) {
							if(e is java.lang.Exception)
								_trace.traceException("  Could not instanciate starter:", e);
							else
								_trace.traceText("  Could not instanciate starter: " + e.getMessage());
						}
					}
				}
			}

			_trace.traceText("Portal Initialization done!");
		}

		public virtual void onDocumentChanged(CATDialog iDialog, CATNotification iNotification, Object iData) {
			if(_quickapps == null)
				return;

			// Notify all parts
			java.util.Enumeration lParts = _quickapps.getChildren();
			if(lParts != null) {
				while(lParts.hasMoreElements()) {
					// Every child is cast to CATDialog and sent its own document-changed
					// notification.
					CATDialog lPartPg = (CATDialog)lParts.nextElement();
					lPartPg.sendNotification(lPartPg.getDocumentChangedNotification());
				}
			}
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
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
