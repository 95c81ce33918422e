/*
 * xUnit tests for dialog widgets. Each test makes its own Host and then either builds a widget on
 * its Window or loads a named view through CATUserDialog and fetches a child by name. Callbacks go
 * to a Listener, which counts calls and keeps the sender. The tests cover a union that shows one
 * child at a time, a combo that holds several values, a label's navigate notification, an applet
 * configured from its view, and the combo-box fill and select helpers. The only state shared
 * between tests is the static Commands.Last.
 */
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBJdialog.component;
using com.quavanex.PPRNBJdialog.dialog;
using com.quavanex.PPRNBJdialog.utils;
using Xunit;

namespace PPRNBJdialog.Tests
{
    public class UnionTests
    {
        /// <summary>
        /// Loads "UnionView" into a dialog named "Page" and casts its "Union" child; the cast
        /// throws if that child has another type.
        /// </summary>
        internal static LCAUnion Build(Host iHost)
        {
            return (LCAUnion)new CATUserDialog(iHost.Window, "Page", "UnionView").getChild("Union");
        }

        [Fact]
        public void ShowsOneChildAtATimeAndNotifiesOnce()
        {
            LCAUnion lUnion = Build(new Host());
            // The view starts with B selected, so the other children, C among them, begin hidden.
            Assert.Equal("B", lUnion.getSelection());
            Assert.False(lUnion.getChild("C").getVisibility());
            var lListener = new Listener();
            lUnion.addCallback(lUnion.getSelectionNotification(), lListener, "on", null);

            lUnion.setSelection("C");
            // Selecting C again changes nothing, so the count stays at one notification rather
            // than two.
            lUnion.setSelection("C");
            Assert.Equal(1, lListener.Count);
            Assert.True(lUnion.getChild("C").getVisibility());
            Assert.False(lUnion.getChild("B").getVisibility());
        }

        [Fact]
        public void SavesAndRestoresTheSelectionIgnoringAWrongShape()
        {
            LCAUnion lUnion = Build(new Host());
            object lState = lUnion.saveState();
            lUnion.setSelection("A");
            // Neither a two-element array nor a bare string is accepted as state, so the selection
            // stays at "A"; only what saveState returned brings back "B".
            lUnion.restoreState(new object[] { "C", "A" });
            lUnion.restoreState("B");
            Assert.Equal("A", lUnion.getSelection());
            lUnion.restoreState(lState);
            Assert.Equal("B", lUnion.getSelection());
        }
    }

    public class MultiValueComboTests
    {
        [Fact]
        public void KeepsOneValueALineAndIsEnabledOnceAllowedValuesAreSet()
        {
            var lCombo = new LCAMultiValueCombo(new Host().Window, "Values");
            // The combo stays disabled until setAllowedValues has given it something to choose
            // from.
            Assert.False(lCombo.getEnable());
            lCombo.setAllowedValues(new[] { "a", "b" });
            Assert.True(lCombo.getEnable());

            lCombo.setValues(new[] { "", "a", " ", null, "b" });
            // The expected text has an empty first line for "" and no line for " " or null;
            // getValues then leaves out the blank line.
            Assert.Equal("\r\na\r\nb", lCombo.getText());
            Assert.Equal(new[] { "a", "b" }, lCombo.getValues());
            // Both "\n" and "\r\n" split lines, and the empty line between y and z is dropped.
            lCombo.setText("x\ny\r\n\r\nz");
            Assert.Equal(new[] { "x", "y", "z" }, lCombo.getValues());
            lCombo.setText("  ");
            // Text that is only whitespace yields null, not an empty array.
            Assert.Null(lCombo.getValues());
        }
    }

    public class ResizeLabelTests
    {
        [Fact]
        public void NavigateQueuesTheNavigateNotification()
        {
            var lLabel = new CATResizeLabel(new Host().Window, "Label");
            var lListener = new Listener();
            lLabel.addCallback(lLabel.getNavigateNotification(), lListener, "on", null);
            var lNotifications = new CATNotificationList();
            // _internalNavigate only queues the notification and returns true; the listener is
            // called when the list is sent, with the label as sender.
            Assert.True(lLabel._internalNavigate(lNotifications));
            lNotifications.send();
            Assert.Equal(1, lListener.Count);
            Assert.Same(lLabel, lListener.Sender);
        }
    }

    public class Commands : IWebCommandsHandler
    {
        /// <summary>
        /// Written by handle as dialog name, context and command joined by colons; it is static, so
        /// the last command from any test is kept.
        /// </summary>
        public static string Last;
        public void handle(CATDialog iDialog, object iContext, string iCommand) { Last = iDialog.getName() + ":" + iContext + ":" + iCommand; }
    }

    public class AppletTests
    {
        internal static LCAJDialogApplet Build(Host iHost)
        {
            // Same pattern as the union builder, loading "AppletView" and taking its "Applet"
            // child.
            return (LCAJDialogApplet)new CATUserDialog(iHost.Window, "Page", "AppletView").getChild("Applet");
        }

        [Fact]
        public void ItemsBecomeParametersAndMenuCommandsReachTheHandler()
        {
            LCAJDialogApplet lApplet = Build(new Host());
            // The view's items set the applet class, the parameters, the NLS element list and the
            // name of the handler class.
            Assert.Equal("demo.Viewer", lApplet.getAppletClass());
            Assert.Equal("fast", lApplet.getParams().get("mode"));
            Assert.Equal("[Title, Quote]", lApplet.getNLSElements().ToString());
            Assert.Equal("PPRNBJdialog.Tests.Commands", lApplet.getWebCmdsHandler());

            ((CATIMenuFirer)lApplet)._internalFireCommand("ctx", "Print");
            Assert.Equal("Applet:ctx:Print", Commands.Last);
        }

        [Fact]
        public void UrlItemsAreMadeAbsoluteAndDeclaredOnce()
        {
            LCAJDialogApplet lApplet = Build(new Host());
            // URL items get the "/jdialog/files/" prefix before they become parameters.
            Assert.Equal("/jdialog/files/c.xml", lApplet.getParams().get("data"));
            Assert.Equal("/jdialog/files/b.xml", lApplet.getParams().get("doc"));
            // Three parameters: "mode" plus the two URL items, so neither URL item appears twice.
            Assert.Equal(3, lApplet.getParams().size());
            // Each URL parameter name is followed by ", ", including the last.
            Assert.Equal("data, doc, ", lApplet.getURLParams());
        }
    }

    public class NLSName : PPRNLSStringIF
    {
        /// <summary>
        /// Pairs an internal name with its display text; without a session getNLSName returns null.
        /// </summary>
        private readonly string _name, _nls;
        public NLSName(string iName, string iNLS) { _name = iName; _nls = iNLS; }
        public string getInternalName() { return _name; }
        public string getNLSName(CATSession iSession) { return iSession == null ? null : _nls; }
    }

    public class NLSNames : PPRNLSStringArrayIF
    {
        /// <summary>
        /// Parallel arrays: index i of _names matches index i of _nls.
        /// </summary>
        private readonly string[] _names = { "k1", "k2" }, _nls = { "One", "Two" };
        public int getNameCount() { return _names.Length; }
        public string getInternalName(int iIndex) { return _names[iIndex]; }
        public string getNLSName(CATSession iSession, int i) { return _nls[i]; }
        /// <summary>
        /// An internal name that is not in the list gives null.
        /// </summary>
        public string getNLSName(CATSession iSession, string internalName) { int i = System.Array.IndexOf(_names, internalName); return i < 0 ? null : _nls[i]; }
    }

    public class ComboUtilsTests
    {
        [Fact]
        public void FillsAndSelects()
        {
            var lCombo = new CATComboBox(new Host().Window, "Combo");
            Assert.Equal(PPRComboBoxUtils.SELECTION_CHANGED, PPRComboBoxUtils.fillComboBox(lCombo, new[] { "a", "b" }, "b", true));
            Assert.Equal("b", lCombo.getSelection());
            Assert.Equal(PPRComboBoxUtils.SELECTION_NOT_CHANGED, PPRComboBoxUtils.selectInComboBox(lCombo, "b"));
            Assert.Equal(PPRComboBoxUtils.SELECTION_CHANGED, PPRComboBoxUtils.selectInComboBox(lCombo, "a"));
            Assert.Equal(PPRComboBoxUtils.SELECTION_NOT_FOUND, PPRComboBoxUtils.selectInComboBox(lCombo, "zz"));
            // When the wanted value is not among the new items the result is SELECTION_NOT_FOUND
            // and the selection is cleared.
            Assert.Equal(PPRComboBoxUtils.SELECTION_NOT_FOUND, PPRComboBoxUtils.fillComboBox(lCombo, new[] { "c" }, "zz", true));
            Assert.Null(lCombo.getSelection());
        }

        [Fact]
        public void AnEditableBoxTakesAnUnknownValue()
        {
            var lCombo = new CATComboBox(new Host().Window, "Combo");
            lCombo.setEditable(true);
            // An editable box accepts a value that is not an item, even when the item list is
            // null.
            Assert.Equal(PPRComboBoxUtils.SELECTION_CHANGED, PPRComboBoxUtils.fillComboBox(lCombo, (string[])null, "typed", true));
            Assert.Equal("typed", lCombo.getSelection());
            PPRComboBoxUtils.fillComboBox(lCombo, new[] { "a" });
            // In an editable box, selecting an unknown value changes the selection instead of
            // reporting it as not found.
            Assert.Equal(PPRComboBoxUtils.SELECTION_CHANGED, PPRComboBoxUtils.selectInComboBox(lCombo, "other"));
            Assert.Equal("other", lCombo.getSelection());
        }

        [Fact]
        public void AnNLSListFillsInternalNamesAndShowsTranslatedOnes()
        {
            var lCombo = new CATComboBox(new Host().Window, "Combo");
            Assert.Equal(PPRComboBoxUtils.SELECTION_CHANGED,
                PPRComboBoxUtils.fillComboBox(lCombo, new PPRNLSStringIF[] { new NLSName("k1", "One"), new NLSName("k2", "Two") }, "k2", true));
            Assert.Equal("k2", lCombo.getSelection());
            Assert.Equal("Two", lCombo.getItemTranslator().translate(lCombo, "k2"));

            // The array form adds items in index order, so "k1" is item 0.
            PPRComboBoxUtils.fillComboBox(lCombo, new NLSNames());
            Assert.Equal("k1", lCombo.getItem(0));
            Assert.Equal("One", lCombo.getItemTranslator().translate(lCombo, "k1"));
        }
    }
}
