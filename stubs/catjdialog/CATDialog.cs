// Stand-in for the web dialog framework: the widget base. Children are kept in creation order;
// the root of a tree is the page and carries the session.
using System.Collections.Generic;
using com.quavanex.catjsystem;

namespace com.quavanex.catjdialog
{
    public class CATDialog : CATCallbackSource
    {
        private CATDialog _parent;
        private readonly string _name;
        private readonly List<CATDialog> _children = new List<CATDialog>();
        private readonly Dictionary<string, CATNotification> _notifications = new Dictionary<string, CATNotification>();
        private bool _visible = true;
        private bool _enable = true;
        internal CATSession _session;
        internal string _catalog;
        internal string _view;
        internal string _commandName;
        internal string _document;

        public CATDialog() { }

        public CATDialog(CATDialog iParent, string iName)
        {
            _name = iName;
            _parent = iParent;
            if (iParent != null) iParent._children.Add(this);
        }

        public string getName() { return _name; }
        public CATDialog getParent() { return _parent; }

        public CATSession getSession()
        {
            CATDialog d = this;
            while (d._parent != null) d = d._parent;
            return d._session;
        }

        /// <summary>The children in creation order, or null when there are none.</summary>
        public java.util.Enumeration getChildren()
        {
            return _children.Count == 0 ? null : new java.util.ListEnumeration(_children);
        }

        public CATDialog getChild(string iName)
        {
            return _children.Find(c => c._name == iName);
        }

        internal int countChildren() { return _children.Count; }

        public string getPath() { return _parent == null ? _name : _parent.getPath() + "/" + _name; }

        /// <summary>Removes the widget and its children, sending each its destroy notification.</summary>
        public void requestDestruction()
        {
            foreach (CATDialog c in _children.ToArray()) c.requestDestruction();
            if (_parent != null)
            {
                _parent._children.Remove(this);
                if (_parent is CATDocumentManager) ((CATDocumentManager)_parent)._stack.removeElement(this);
            }
            sendNotification(getDestroyNotification());
            _parent = null;
        }

        public bool getVisibility() { return _visible; }
        public void setVisibility(bool iFlag) { _visible = iFlag; }
        public virtual bool getEnable() { return _enable; }
        public void setEnable(bool iFlag) { _enable = iFlag; }

        /// <summary>The entry "name.key" of the dialog's message catalog, else the default.</summary>
        public string getNLS(string iKey, string iDefault)
        {
            string lCatalog = CATPrivate.getMessageCatalog(this);
            CATSession lSession = getSession();
            string lValue = (lCatalog == null || lSession == null) ? null : lSession.getMessageCatalog().get(lCatalog, _name + "." + iKey);
            return lValue ?? iDefault;
        }

        /// <summary>The extension class in the sub-package of the class's package named after the
        /// extension: a.b.C with html gives a.b.html.C_html.</summary>
        public virtual string getExtensionClass(string iClass, string iExtension)
        {
            int lDot = iClass.LastIndexOf('.');
            return iClass.Substring(0, lDot + 1) + iExtension + "." + iClass.Substring(lDot + 1) + "_" + iExtension;
        }

        public virtual bool isChildDisplayed(CATDialog iChild) { return true; }

        public virtual bool displayChild(CATDialog iChild)
        {
            iChild.setVisibility(true);
            return true;
        }

        /// <summary>Reads the common attributes of the element and builds its child widgets.</summary>
        public virtual void initFromXML(CATXMLNode iNode) { CATViews.initFromXML(this, (catjsystem.catjsyxmlapp.CATXmlDefaultNode)iNode); }

        /// <summary>No recording runs in this host.</summary>
        public CATRecordSupport getRecordSupport() { return null; }

        public virtual void _internalRecordState(CATRecord iRecord, bool iRecursive)
        {
            if (iRecursive)
                foreach (CATDialog c in _children.ToArray()) c._internalRecordState(iRecord, true);
        }

        public virtual object saveState() { return null; }
        public virtual void restoreState(object iState) { }
        public virtual bool _internalDoUnstack(bool iCheck) { return false; }

        internal CATNotification notification(string iName)
        {
            CATNotification n;
            if (!_notifications.TryGetValue(iName, out n)) _notifications[iName] = n = new CATNotification(iName);
            return n;
        }

        public CATNotification getDocumentChangedNotification() { return notification("DocumentChanged"); }
        public CATNotification getDestroyNotification() { return notification("Destroy"); }
        public CATNotification getCreateNotification() { return notification("Create"); }

        public void setMessageCatalog(string iName) { _catalog = iName; }

        /// <summary>Builds the widgets of the view as children of this dialog, bound to the controller.</summary>
        public void instanciate(string iDialogName, string iName, object iController)
        {
            CATViews.instanciate(this, iDialogName, iController, null);
        }

        /// <summary>Framework widgets that show a title in the default rendering.</summary>
        internal virtual string htmlTitle() { return null; }

        public new virtual object MemberwiseClone() { return base.MemberwiseClone(); }
    }

    public class CATUserDialog : CATDialog
    {
        public CATUserDialog() { }

        public CATUserDialog(CATDialog iParent, string iName, string iDialogName) : this(iParent, iName, iDialogName, null) { }

        internal CATUserDialog(CATDialog iParent, string iName, string iDialogName, string[] iParams) : base(iParent, iName)
        {
            CATViews.instanciate(this, iDialogName, null, iParams);
        }

        public virtual string getTitle() { return getNLS("Title", getName()); }
    }

    /// <summary>Records widget states; this host keeps them as "path.name=value" lines.</summary>
    public class CATRecord
    {
        internal readonly java.util.Vector _lines = new java.util.Vector();
        public void recordWidgetCheck(CATDialog iDialog, string iName, string iValue)
        {
            _lines.addElement(iDialog.getPath() + "." + iName + "=" + iValue);
        }
    }

    public class CATRecordSupport
    {
        internal readonly java.util.Vector _events = new java.util.Vector();
        public void addEvent(CATDialog iDialog, string iEventName, object[] iArgs)
        {
            _events.addElement(iDialog.getPath() + ":" + iEventName);
        }
    }
}
