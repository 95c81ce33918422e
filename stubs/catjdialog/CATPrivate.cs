// Stand-in for the web dialog framework: its private entry points (refresh notifications, page
// hookup, activation notifications, event processing) and the creation of commands by name.
using com.quavanex.catjsystem;

namespace com.quavanex.catjdialog
{
    public class CATPrivate
    {
        public static CATNotification _refreshState = new CATNotification("RefreshState");
        public static CATNotification _refreshContent = new CATNotification("RefreshContent");
        public static CATNotification _refreshTitle = new CATNotification("RefreshTitle");
        public static CATNotification _refreshSelection = new CATNotification("RefreshSelection");

        /// <summary>Sent to the page hookup to open a command: stacked when iStack, else activated.</summary>
        public class CATActivateNotification : CATNotification
        {
            private readonly string _command, _document;
            private readonly bool _stack;
            private CATDialog _instance;

            public CATActivateNotification(string iCommand, bool iStack, string iDocument, object x) : base("Activate")
            {
                _command = iCommand; _stack = iStack; _document = iDocument;
            }

            public bool isStack() { return _stack; }
            public string getCommand() { return _command; }
            public string getDocument() { return _document; }
            public void setCommandInstance(CATDialog iDialog) { _instance = iDialog; }
            /// <summary>Host side: the command opened.</summary>
            public CATDialog getCommandInstance() { return _instance; }
        }

        public class CATStackFromClassNotification : CATNotification
        {
            private readonly java.lang.Class _class;
            private readonly string _document;
            private CATDialog _instance;

            public CATStackFromClassNotification(java.lang.Class iClass, string iDocument, object x) : base("StackFromClass")
            {
                _class = iClass; _document = iDocument;
            }

            public java.lang.Class getCommandClass() { return _class; }
            public string getDocument() { return _document; }
            public void setCommandInstance(CATDialog iDialog) { _instance = iDialog; }
            public CATDialog getCommandInstance() { return _instance; }
        }

        /// <summary>The root of the dialog's page.</summary>
        public static CATCallbackSource getPageHookup(CATDialog iDialog)
        {
            while (iDialog.getParent() != null) iDialog = iDialog.getParent();
            return iDialog;
        }

        public static int countChildren(CATDialog iDialog) { return iDialog.countChildren(); }

        /// <summary>The nearest message catalog set on the dialog or above it.</summary>
        public static string getMessageCatalog(CATDialog iDialog)
        {
            while (iDialog != null && iDialog._catalog == null) iDialog = iDialog.getParent();
            return iDialog == null ? null : iDialog._catalog;
        }

        /// <summary>The session becomes current for the thread that handles the request.</summary>
        public static void fireBeforeEventProcessing(CATSession iSession, object o) { iSession.makeCurrent(); }

        /// <summary>The end of a request clears the session's volatile properties.</summary>
        public static void fireEndOfEventProcessing(CATSession iSession) { iSession.endRequest(); }

        /// <summary>Creates a command as a child: its class from the command descriptions, else
        /// from the view of that name.</summary>
        internal static CATDialog createCommand(CATDialog iParent, string iCommand, string iDocument)
        {
            CATSession lSession = iParent.getSession();
            CATCommandDescriptionServer lDesc = lSession == null ? null
                : (CATCommandDescriptionServer)CATServerManager.getServer(lSession.getEnv(), "CATJdgCmdDesc");
            string lClass = lDesc == null ? null : lDesc.getCommandProperty(lSession, iCommand, "Class");
            if (lClass != null)
                return newCommand(java.lang.Class.forName(lClass)._type, iParent, iCommand, iDocument);
            if (!CATViews.exists(iCommand))
                throw new java.lang.ClassNotFoundException(iCommand);
            return mark(CATViews.createFromView(iParent, iCommand, iCommand, null), iCommand, iDocument);
        }

        internal static CATDialog newCommand(System.Type iType, CATDialog iParent, string iName, string iDocument)
        {
            CATDialog lCommand = CATViews.construct(iType, iParent, iName);
            if (lCommand._view == null && CATViews.exists(iName))
                CATViews.instanciate(lCommand, iName, null, null);
            return mark(lCommand, iName, iDocument);
        }

        private static CATDialog mark(CATDialog iCommand, string iName, string iDocument)
        {
            iCommand._commandName = iName;
            iCommand._document = iDocument;
            if (iCommand._catalog == null) iCommand._catalog = iName;
            return iCommand;
        }
    }

    /// <summary>One per session: it holds the session's windows.</summary>
    public class CATSessionManager
    {
        public static CATSessionManager getSessionManager(CATSession iSession)
        {
            return (CATSessionManager)iSession.getProperty("CATSessionManager");
        }

        public static void setSessionManager(CATSession iSession, CATSessionManager m)
        {
            iSession.setProperty("CATSessionManager", m);
        }
    }

    /// <summary>The server "CATJdgCmdDesc": reads the application's commands.properties, whose
    /// entries are "command.property=value".</summary>
    public class CATCommandDescriptionServer
    {
        private readonly CATEnvironment _env;

        internal CATCommandDescriptionServer(CATEnvironment iEnv) { _env = iEnv; }

        private System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>> entries()
        {
            return CATProperties.load(System.IO.Path.Combine(_env._directory, "commands.properties"))
                ?? new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>();
        }

        public string getCommandProperty(CATSession iSession, string cmd, string iProperty)
        {
            return CATProperties.get(entries(), cmd + "." + iProperty);
        }

        /// <summary>The commands in file order, those of the given groups when groups are given.</summary>
        public string[] getAllCommandsWithInfo(CATSession iSession, java.util.Hashtable iGroups)
        {
            var lCommands = new System.Collections.Generic.List<string>();
            foreach (var e in entries())
            {
                int lDot = e.Key.IndexOf('.');
                string lCommand = lDot < 0 ? e.Key : e.Key.Substring(0, lDot);
                if (lCommand.Length == 0 || lCommands.Contains(lCommand)) continue;
                string lGroup = getCommandProperty(iSession, lCommand, "Group");
                if (iGroups == null || (lGroup != null && iGroups.containsKey(lGroup))) lCommands.Add(lCommand);
            }
            return lCommands.ToArray();
        }

        public string getHelpURL(CATSession iSession, string iCatalogPath) { return getCommandProperty(iSession, iCatalogPath, "HelpURL"); }
        public string getOption(CATSession iSession, string iCatalogPath) { return getCommandProperty(iSession, iCatalogPath, "Option"); }

        public string getHelpLabel(CATSession iSession)
        {
            return iSession.getMessageCatalog().get("CATJdgCmdDesc", "HelpLabel") ?? "Help";
        }

        public string getOptionLabel(CATSession iSession)
        {
            return iSession.getMessageCatalog().get("CATJdgCmdDesc", "OptionLabel") ?? "Options";
        }
    }
}
