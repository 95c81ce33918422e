/*
 * Drives several dialog components through the test Host. These are PPRAskBox built from a
 * slash-separated key=value document, the action list's links filtered by object type and context,
 * PPRTextToolbar's buttons, PPRTreeNotification delivered to a callback, and WidgetUtils lookups.
 * The ask box creates its answer object from the class name in the document's UserAnswer entry, so
 * Answer can report back only through static fields. Those fields carry over between tests, which
 * is why the failure theory resets Yes before it runs. Callbacks land in Host's Listener, which
 * keeps the last notification and data it received.
 */
using com.quavanex.catjdialog;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.action;
using com.quavanex.PPRNBJdialog;
using com.quavanex.PPRNBJdialog.component;
using Xunit;

namespace PPRNBJdialog.Tests
{
    /// <summary>
    /// Its fields are static because the box makes its own instance from the class name, so the
    /// test can reach the results only through the type.
    /// </summary>
    public class Answer : PPRAskBoxUserAnswer
    {
        public static java.util.Hashtable Inputs;
        /// <summary>
        /// Nullable so that null can mean that no answer arrived at all, which the failure theory
        /// relies on.
        /// </summary>
        public static bool? Yes;
        public void setInputs(java.util.Hashtable inputs) { Inputs = inputs; }
        public void userAnswered(CATDialog iDialog, bool isYes) { Yes = isYes; }
    }

    public class AskBoxTests
    {
        private static PPRAskBox Stack(Host iHost, string iDocument)
        {
            return (PPRAskBox)iHost.Window.stack("PPRAskBox", iDocument);
        }

        [Fact]
        public void OkCallsTheAnswerWithTheInputsThenUnstacks()
        {
            var lHost = new Host();
            // The P entries fill the texts: P0 appears in both the title and the message, while P1
            // and P2 appear only in the message.
            PPRAskBox lBox = Stack(lHost, "Component=AskCat/MsgId=Delete/P0=Bloc/P1=Set/P2=All/UserAnswer=PPRNBJdialog.Tests.Answer");
            Assert.Equal("Delete Bloc", lBox.getTitle());
            Assert.Equal("Delete Bloc from Set and All?", lBox.getMessage());

            // Sending the inner dialog box's OK notification stands for the user pressing OK.
            lBox._dialogBox.sendNotification(lBox._dialogBox.getOKNotification());
            Assert.True(Answer.Yes);
            // The inputs handed to the answer keep the P entries, but not the UserAnswer or
            // Component entries.
            Assert.Equal("Bloc", Answer.Inputs.get("P0"));
            Assert.Null(Answer.Inputs.get("UserAnswer"));
            Assert.Null(Answer.Inputs.get("Component"));
            // A null active command means the box was unstacked after answering.
            Assert.Null(lHost.Window.getActiveCommand());
        }

        [Fact]
        public void CancelAnswersNoAndAMissingParameterReadsNull()
        {
            var lHost = new Host();
            PPRAskBox lBox = Stack(lHost, "Component=AskCat/MsgId=Delete/P0=Bloc/UserAnswer=PPRNBJdialog.Tests.Answer");
            // When P1 and P2 are absent, they come out as the word null in the message.
            Assert.Equal("Delete Bloc from null and null?", lBox.getMessage());
            lBox._dialogBox.sendNotification(lBox._dialogBox.getCANCELNotification());
            Assert.False(Answer.Yes);
            Assert.Null(lHost.Window.getActiveCommand());
        }

        /// <summary>
        /// There are three failure cases: a class that cannot be found, a class that is not a
        /// PPRAskBoxUserAnswer, and no UserAnswer entry at all. Each is expected to add a session
        /// assert ending with the given text, call no answer, and still unstack the box.
        /// </summary>
        [Theory]
        [InlineData("Component=AskCat/MsgId=Delete/UserAnswer=No.Such.Answer", "ClassNotFoundException No.Such.Answer")]
        [InlineData("Component=AskCat/MsgId=Delete/UserAnswer=PPRNBJdialog.Tests.Listener", "PPRNBJdialog.Tests.Listener Not Instance of PPRAskBoxUserAnswer")]
        [InlineData("Component=AskCat/MsgId=Delete", "UserAnswer not set")]
        public void AnUnfitAnswerGivesTheSessionsAssert(string iDocument, string iAssert)
        {
            var lHost = new Host();
            // Yes may still hold an earlier test's result, so clearing it lets the null check
            // prove that no answer was called.
            Answer.Yes = null;
            PPRAskBox lBox = Stack(lHost, iDocument);
            lBox._dialogBox.sendNotification(lBox._dialogBox.getOKNotification());
            Assert.Null(Answer.Yes);
            // The session's asserts are kept in a Vector, and the newest one is last.
            Assert.EndsWith(iAssert, (string)lHost.Session.getAsserts().lastElement());
            Assert.Null(lHost.Window.getActiveCommand());
        }
    }

    public class ActionListTests
    {
        /// <summary>
        /// Walks the zone's children, which must all be CATLink, and tolerates a null enumeration.
        /// A disabled link is marked " (disabled)".
        /// </summary>
        private static string[] Links(ActionListControler iList)
        {
            var lLinks = new System.Collections.Generic.List<string>();
            for (java.util.Enumeration e = iList.zone.getChildren(); e != null && e.hasMoreElements();)
            {
                var lLink = (CATLink)e.nextElement();
                lLinks.Add(lLink.getTitle() + (lLink.getEnable() ? "" : " (disabled)"));
            }
            return lLinks.ToArray();
        }

        [Fact]
        public void ShowsOneLinkPerActionAndANewSelectionReplacesThem()
        {
            var lHost = new Host();
            var lManager = new PPRActionManager();
            // Each action has a context ("" or "Edit"), an object type, a title and an enabled
            // flag. These decide which links appear below.
            lManager.addAction("", "Part", "Open", true);
            lManager.addAction("", "Part", "Delete", false);
            lManager.addAction("", "Doc", "Print", true);
            lManager.addAction("Edit", "Doc", "Rename", true);
            // The widget is expected to find the manager under this session property.
            lHost.Session.setProperty("PPR.ActionManager", lManager);
            var lList = (ActionListControler)lHost.Window.activate("PPRActionListWidget", null);

            // For one Part, only the two Part actions in the "" context show, and Delete shows as
            // disabled.
            lList.setObject(new PortalUID("Part", "P1"));
            Assert.Equal(new[] { "Open", "Delete (disabled)" }, Links(lList));

            // With two Docs in the "Edit" context, only Rename shows, so the Doc action in the ""
            // context is left out. Setting new objects replaces the earlier links.
            lList.setObjects(new[] { new PortalUID("Doc", "D1"), new PortalUID("Doc", "D2") }, "Edit");
            Assert.Equal(new[] { "Rename" }, Links(lList));

            // A Doc and a Part share no action, so no links are expected.
            lList.setObjects(new[] { new PortalUID("Doc", "D1"), new PortalUID("Part", "P1") });
            Assert.Empty(Links(lList));
        }
    }

    public class TextToolbarTests
    {
        private static CATButton[] Buttons(PPRTextToolbar iToolbar)
        {
            var lButtons = new System.Collections.Generic.List<CATButton>();
            // Collects the toolbar frame's children, which must all be CATButton, and again
            // tolerates null.
            for (java.util.Enumeration e = iToolbar._frame.getChildren(); e != null && e.hasMoreElements();) lButtons.Add((CATButton)e.nextElement());
            return lButtons.ToArray();
        }

        [Fact]
        public void MakesOneButtonPerItemAndAClickSendsTheItemId()
        {
            var lHost = new Host();
            var lFrame = new CATFrame(lHost.Window, "Bar");
            var lToolbar = new PPRTextToolbar(lFrame, "Tools");
            var lModel = new CATMenuModel();
            lModel.addItem("cmdA", "Alpha");
            lModel.addItem("cmdB", "Beta");
            lToolbar.setModel(lModel);
            var lListener = new Listener();
            // Registers Listener.on for the toolbar's command notification with null as the
            // callback data.
            lToolbar.addCallback(lToolbar.getCommandNotification(), lListener, "on", null);

            lToolbar.activate();
            CATButton[] lButtons = Buttons(lToolbar);
            Assert.Equal(new[] { "Alpha", "Beta" }, System.Array.ConvertAll(lButtons, b => b.getTitle()));
            // When the frame has no default button, the first item's button becomes it.
            Assert.Same(lButtons[0], lFrame.getDefaultButton());

            lButtons[1].sendNotification(lButtons[1].getButtonActivatedNotification());
            // The notification carries the item's id, "cmdB", not its title "Beta".
            Assert.Equal("cmdB", ((CATToolbarCommandNotification)lListener.Last).get());

            // Activating again rebuilds the buttons: there are still two, and the earlier Beta
            // button is gone, so buttons are replaced rather than added.
            lToolbar.activate();
            Assert.Equal(2, Buttons(lToolbar).Length);
            Assert.DoesNotContain(lButtons[1], Buttons(lToolbar));
        }

        [Fact]
        public void TheFirstButtonIsNotDefaultWhenTheFrameHasOne()
        {
            var lHost = new Host();
            var lFrame = new CATFrame(lHost.Window, "Bar");
            var lOwn = new CATButton(lFrame, "Own");
            lFrame.setDefaultButton(lOwn);
            var lToolbar = new PPRTextToolbar(lFrame, "Tools");
            var lModel = new CATMenuModel();
            lModel.addItem("cmdA", "Alpha");
            lToolbar.setModel(lModel);
            lToolbar.activate();
            // A default button the frame already has is kept, not replaced by the toolbar's first
            // button.
            Assert.Same(lOwn, lFrame.getDefaultButton());
        }
    }

    public class TreeNotificationTests
    {
        [Fact]
        public void CarriesItsIdsAndActionToACallback()
        {
            var lHost = new Host();
            var lListener = new Listener();
            // An empty PPRTreeNotification is the key the callback is registered under, and "data"
            // is passed back as the callback data.
            lHost.Window.addCallback(new PPRTreeNotification(), lListener, "on", "data");
            PortalUID lUid = new PortalUID("Part", "P1");
            // The notification sent with ids reaches the callback registered under the empty one.
            lHost.Window.sendNotification(new PPRTreeNotification(lUid, PPRTreeNotification.Update));

            var lReceived = (PPRTreeNotification)lListener.Last;
            Assert.Equal(PPRTreeNotification.Update, lReceived.getAction());
            Assert.Equal(new[] { lUid }, lReceived.getNodeIds());
            Assert.Equal("data", lListener.Data);
            // Built without ids, the notification gives null rather than an empty array.
            Assert.Null(new PPRTreeNotification().getNodeIds());
        }
    }

    public class WidgetUtilsTests
    {
        [Fact]
        public void SearchesDescendantsAndNamesTheCommand()
        {
            var lHost = new Host();
            var lBox = (PPRAskBox)lHost.Window.stack("PPRAskBox", "Component=AskCat");
            // containsChild finds the label two levels down, from window to box to label, but not
            // in the reverse direction.
            Assert.True(WidgetUtils.containsChild(lHost.Window, lBox._lblMsg));
            Assert.False(WidgetUtils.containsChild(lBox._lblMsg, lBox));
            Assert.Equal("PPRAskBox", WidgetUtils.getXMLDlgName(lBox._lblMsg));
            // A label inside the box gives the name of the box's command, while a label made
            // directly on the window gives its own name.
            Assert.Equal("Loose", WidgetUtils.getXMLDlgName(new CATLabel(lHost.Window, "Loose")));
        }
    }
}
