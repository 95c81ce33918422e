// Stand-in for the web dialog framework: the document manager. Commands are children held on
// _stack, the top one being active; activate and stack go through the overridable _internalDo*.
using com.quavanex.catjsystem;

namespace com.quavanex.catjdialog
{
    public class CATDocumentManager : CATDialog
    {
        public class Command
        {
            public CATDialog _command;
        }

        public java.util.Vector _stack = new java.util.Vector();

        public CATDocumentManager(CATDialog iParent, string iName) : base(iParent, iName) { }

        /// <summary>The command that the dialog belongs to, or null.</summary>
        private static CATDialog commandOf(CATDialog iDialog)
        {
            while (iDialog != null && iDialog._commandName == null) iDialog = iDialog.getParent();
            return iDialog;
        }

        public static string getDocument(CATDialog iDialog)
        {
            CATDialog lCommand = commandOf(iDialog);
            return lCommand == null ? null : lCommand._document;
        }

        public static string getCommandName(CATDialog iDialog)
        {
            CATDialog lCommand = commandOf(iDialog);
            return lCommand == null ? null : lCommand._commandName;
        }

        /// <summary>The nearest document manager above the dialog.</summary>
        public static CATDocumentManager getDocumentManager(CATDialog iDialog)
        {
            CATDialog d = iDialog.getParent();
            while (d != null && !(d is CATDocumentManager)) d = d.getParent();
            return (CATDocumentManager)d;
        }

        public virtual CATDialog getActiveCommand() { return _stack.size() == 0 ? null : (CATDialog)_stack.lastElement(); }

        public virtual void unstack() { _internalDoUnstack(true); }

        /// <summary>Pops and destroys the top command.</summary>
        public override bool _internalDoUnstack(bool iCheck)
        {
            if (_stack.size() == 0) return false;
            ((CATDialog)_stack.lastElement()).requestDestruction();
            return true;
        }

        public virtual CATDialog activate(string iCommand, string iDocument) { return _internalDoActivate(true, iCommand, iDocument); }
        public virtual CATDialog stack(string iCommand, string iDocument) { return _internalDoStack(true, iCommand, iDocument); }
        public virtual CATDialog stack(java.lang.Class iClass, string iDocument) { return _internalDoStack(true, false, iClass, iDocument, null); }

        public virtual CATDialog stackReplace(string iCommand, string iDocument)
        {
            unstack();
            return stack(iCommand, iDocument);
        }

        public virtual CATDialog _internalDoActivate(bool iRecord, string iCommand, string iDocument)
        {
            Command lCommand = _addCommand(iCommand, iDocument);
            return lCommand == null ? null : lCommand._command;
        }

        public virtual CATDialog _internalDoStack(bool iCheck, string iCommand, string iDocument)
        {
            return _internalDoActivate(true, iCommand, iDocument);
        }

        public virtual CATDialog _internalDoStack(bool iCheck, bool iInStacker, java.lang.Class iClass, string iDocument, string iCommandName)
        {
            string lName = iCommandName ?? iClass._type.Name;
            return push(CATPrivate.newCommand(iClass._type, this, lName, iDocument));
        }

        /// <summary>Creates and pushes the command; null when no class or view describes it.</summary>
        public Command _addCommand(string iCommand, string iDocument)
        {
            CATDialog lCommand;
            try { lCommand = CATPrivate.createCommand(this, iCommand, iDocument); }
            catch (java.lang.ClassNotFoundException) { return null; }
            return new Command { _command = push(lCommand) };
        }

        private CATDialog push(CATDialog iCommand)
        {
            _stack.addElement(iCommand);
            iCommand.sendNotification(iCommand.getDocumentChangedNotification());
            return iCommand;
        }

        public void _removeCommand(string iName)
        {
            CATDialog lCommand = getChild(iName);
            if (lCommand != null) lCommand.requestDestruction();
        }

        public void _removeAllCommands()
        {
            for (java.util.Enumeration e = _stack.elements(); e.hasMoreElements();) ((CATDialog)e.nextElement()).requestDestruction();
        }

        /// <summary>Stacks a message box showing the title and the details.</summary>
        public void MessageBox(string iTitle, string iDetails, int iStyle)
        {
            CATDialogBox lBox = new CATDialogBox(this, "MessageBox");
            lBox._commandName = "MessageBox";
            lBox.setTitle(iTitle);
            lBox.setStyle(iStyle);
            new CATLabel(lBox, "Details").setTitle(iDetails);
            push(lBox);
        }
    }
}
