// Stand-in for the web dialog framework: the framework widgets that src/ uses, with their state
// and notifications.
using System.Collections.Generic;

namespace com.quavanex.catjdialog
{
    /// <summary>Grid constraints: column, row, spans, justification and fill.</summary>
    public class GC
    {
        internal readonly int _col, _row, _colSpan, _rowSpan, _justification, _fill;
        public GC(int iCol, int iRow, int iColSpan, int iRowSpan, int i5, int i6)
        {
            _col = iCol; _row = iRow; _colSpan = iColSpan; _rowSpan = iRowSpan; _justification = i5; _fill = i6;
        }
    }

    public class CATFrame : CATDialog
    {
        internal readonly Dictionary<CATDialog, GC> _constraints = new Dictionary<CATDialog, GC>();
        private bool _packed;
        private CATButton _defaultButton;

        public CATFrame(CATDialog iParent, string iName) : base(iParent, iName) { }

        public void setConstraints(CATDialog iDialog, GC iConstraints) { _constraints[iDialog] = iConstraints; }
        public void setPacked(bool iFlag) { _packed = iFlag; }
        public CATButton getDefaultButton() { return _defaultButton; }
        public void setDefaultButton(CATButton iButton) { _defaultButton = iButton; }
        public bool hasChildren() { return getChildren() != null; }
    }

    public class CATButton : CATDialog
    {
        private string _title;
        public CATButton(CATDialog iParent, string iName) : base(iParent, iName) { }
        public void setTitle(string iTitle) { _title = iTitle; }
        public string getTitle() { return _title; }
        public CATNotification getButtonActivatedNotification() { return notification("ButtonActivated"); }
        internal override string htmlTitle() { return _title; }
    }

    public class CATLink : CATDialog
    {
        private string _title;
        public CATLink(CATDialog iParent, string iName) : base(iParent, iName) { }
        public void setTitle(string iTitle) { _title = iTitle; }
        public string getTitle() { return _title; }
        internal override string htmlTitle() { return _title; }
    }

    public class CATLabel : CATDialog
    {
        private readonly int _level;
        private string _title, _tooltip, _image;

        public CATLabel(CATDialog iParent, string iName) : this(iParent, iName, 0) { }
        public CATLabel(CATDialog iParent, string iName, int iLevel) : base(iParent, iName) { _level = iLevel; }

        public void setTitle(string iTitle) { _title = iTitle; sendNotification(CATPrivate._refreshTitle); }
        public string getTitle() { return _title; }
        public bool hasTitle() { return _title != null; }
        public int getLevel() { return _level; }
        public void setTooltip(string iTooltip) { _tooltip = iTooltip; }
        public string getTooltip() { return _tooltip; }
        public void setImage(string iImage) { _image = iImage; }
        public bool hasImage() { return _image != null; }
        public string getImage() { return _image; }
        internal override string htmlTitle() { return _title; }
    }

    public class CATDialogBox : CATDialog
    {
        private string _title;
        private int _style;
        public CATDialogBox(CATDialog iParent, string iName) : base(iParent, iName) { }
        public void setTitle(string iTitle) { _title = iTitle; }
        public string getTitle() { return _title; }
        public void setStyle(int iStyle) { _style = iStyle; }
        public int getStyle() { return _style; }
        public CATNotification getOKNotification() { return notification("OK"); }
        public CATNotification getCANCELNotification() { return notification("CANCEL"); }
        public CATNotification getCLOSENotification() { return notification("CLOSE"); }
        internal override string htmlTitle() { return _title; }
    }

    public class CATTextField : CATDialog
    {
        private string _text;
        private int _width = 20, _height = 1;
        public CATTextField(CATDialog iParent, string iName) : base(iParent, iName) { }
        public string getText() { return _text; }
        public void setText(string iTitle) { _text = iTitle; }
        public int getWidth() { return _width; }
        public int getHeight() { return _height; }
        public void setHeight(int iHeight) { _height = iHeight; }
        public void _internalSetText(CATNotificationList iNotifications, string t) { setText(t); }
    }

    /// <summary>A list of items with one selection; an editable box also takes a value of its own.</summary>
    public class CATComboBox : CATDialog
    {
        private readonly List<string> _items = new List<string>();
        private int _selection = -1;
        private string _typed;
        private bool _editable;
        private CATITranslator _translator;

        public CATComboBox(CATDialog iParent, string iName) : base(iParent, iName) { }

        public void setEditable(bool iFlag) { _editable = iFlag; }
        public bool getEditable() { return _editable; }
        public java.util.Enumeration getItems() { return new java.util.ListEnumeration(_items); }
        public int getItemCount() { return _items.Count; }
        public string getItem(int iIndex) { return _items[iIndex]; }

        public void setItems(string[] items)
        {
            _items.Clear();
            _items.AddRange(items);
            _selection = -1;
            _typed = null;
        }

        public string getSelection() { return _selection >= 0 ? _items[_selection] : _typed; }
        public int getSelectionIndex() { return _selection; }
        public void setSelection(int iIndex) { _selection = iIndex; _typed = null; }

        /// <summary>An item of the list is selected by index; other text only in an editable box.</summary>
        public void setSelection(string iString)
        {
            int lIndex = _items.IndexOf(iString);
            if (lIndex >= 0) setSelection(lIndex);
            else if (_editable) { _selection = -1; _typed = iString; }
        }

        public CATITranslator getItemTranslator() { return _translator; }
        public void setItemTranslator(CATITranslator iTranslator) { _translator = iTranslator; }
        public CATNotification getComboActivatedNotification() { return notification("ComboActivated"); }
        public void _internalSetSelection(CATNotificationList iNotifications, string s) { setSelection(s); }
    }

    public class CATJDialogPrefs
    {
        /// <summary>The setting ToolbarDisplayPolicy, 0 when unset.</summary>
        public static int getToolbarDisplayPolicy(com.quavanex.catjsystem.CATSetting s) { return s.getInteger("ToolbarDisplayPolicy", 0); }
    }

    public class CATToolbar : CATDialog
    {
        public CATToolbar(CATDialog iParent, string iName) : base(iParent, iName) { }
    }

    /// <summary>Holds several commands shown at once, each created as a child.</summary>
    public class CATStaticCommandContainer : CATDialog
    {
        public CATStaticCommandContainer(CATDialog iParent, string iName) : base(iParent, iName) { }

        public void addCommand(string iCommand, string iDocument)
        {
            CATDialog lCommand = CATPrivate.createCommand(this, iCommand, iDocument);
            lCommand.sendNotification(lCommand.getDocumentChangedNotification());
        }
    }

    /// <summary>Items and their labels, filled by the caller.</summary>
    public class CATMenuModel
    {
        private readonly List<string> _items = new List<string>();
        private readonly Dictionary<string, string> _labels = new Dictionary<string, string>();

        /// <summary>Host side: adds an item with its label.</summary>
        public void addItem(string iItemID, string iLabel) { _items.Add(iItemID); _labels[iItemID] = iLabel; }

        public java.util.Enumeration getItems(object iContext, CATDialog iDialog) { return new java.util.ListEnumeration(_items); }

        public string getItemLabel(string iItemID, object iContext)
        {
            string l;
            return _labels.TryGetValue(iItemID, out l) ? l : iItemID;
        }
    }

    public interface CATITranslator
    {
        string translate(CATDialog iDialog, string iInternalValue);
    }

    public interface CATITitleDialog { string getTitle(); }
    public interface CATIContainerDialog { CATDialog getContent(); }
    public interface CATICmdButtons { CATDialog getCmdButtons(); }
    public interface CATIFocalContentHolder { CATFrame getFocalArea(); }

    public interface CATIToolbarHolder
    {
        CATMenuModel getToolbar();
        void _internalActivateToolbar(CATNotificationList iNotifications, string iName);
    }

    public interface CATIMenuProvider
    {
        bool hasMenu();
        CATMenuModel getMenu(object iContext);
        CATMenuNotification getMenuNotification();
    }

    public interface CATIMenuFirer
    {
        void _internalFireCommand(object iContext, string iCommand);
    }

    public class CATRect
    {
        public int x, y, w, h;
        /// <summary>The justification of the grid constraints the widget was placed with.</summary>
        public int constraints;
        public CATRect(int x, int y, int w, int h) { this.x = x; this.y = y; this.w = w; this.h = h; }
    }

    public class CATSize
    {
        public int w, h;
        public CATSize(int w, int h) { this.w = w; this.h = h; }
        public CATSize(CATSize s) { w = s.w; h = s.h; }
    }

    /// <summary>Reads the justification of a position: bit 1 loose, bit 2 horizontally justified.</summary>
    public class CATPosition
    {
        public static bool isLooseConstr(CATRect iPosition) { return iPosition != null && (iPosition.constraints & 1) != 0; }
        public static bool isHJust(CATRect iPosition) { return iPosition != null && (iPosition.constraints & 2) != 0; }
    }
}
