/*
 * Drives a portal activated through a test host. Commands are opened into the work area's
 * persistent container or stacked into its transient container. Frames are fetched by posting a
 * frame path. Posted actions such as Kill, Next, Previous, KillAll and Toolbar are then checked
 * against the containers' state. Each test builds a fresh Host, so no state carries over between
 * tests. The starter tests list the commands under a starter area and check that a document change
 * reaches a frame nested in it.
 */
using com.quavanex.catjdialog;
using com.quavanex.PPRNBJdialog.portal;
using Xunit;

namespace PPRNBJdialog.Tests
{
    /// <summary>
    /// Test command exposing a toolbar with a single zoom item; it records the name passed on
    /// activation so a test can see that a posted toolbar action reached it.
    /// </summary>
    public class ToolCommand : CATDialog, CATIToolbarHolder
    {
        public string Activated;
        public ToolCommand(CATDialog iParent, string iName) : base(iParent, iName) { }
        public CATMenuModel getToolbar() { var m = new CATMenuModel(); m.addItem("zoom", "Zoom"); return m; }
        /// <summary>
        /// Only stores the item name, so Activated stays null until a toolbar action arrives.
        /// </summary>
        public void _internalActivateToolbar(CATNotificationList iNotifications, string iName) { Activated = iName; }
    }

    public class PortalTests
    {
        /// <summary>
        /// Frame paths of the portal's command area and stack area; they double as posted field
        /// names when suffixes such as &amp;Action or &amp;Tag are appended.
        /// </summary>
        private const string CmdArea = "Main/MyPortal/WorkArea/CmdArea", StackArea = "Main/MyPortal/WorkArea/StackArea";

        /// <summary>
        /// Activating MyPortal on the host window yields the portal under test; the cast throws if
        /// something other than an LCAPortal comes back.
        /// </summary>
        private static LCAPortal Portal(Host iHost) { return (LCAPortal)iHost.Window.activate("MyPortal", null); }

        /// <summary>
        /// Opens a command by sending an activate notification through the portal's page hookup
        /// instead of calling activate or stack, and returns the instance the notification carries
        /// back; iStack true targets the transient area.
        /// </summary>
        private static CATDialog Open(LCAPortal iPortal, string iCommand, bool iStack)
        {
            var lNotification = new CATPrivate.CATActivateNotification(iCommand, iStack, null, null);
            CATPrivate.getPageHookup(iPortal).sendNotification(lNotification);
            return lNotification.getCommandInstance();
        }

        /// <summary>
        /// Name of the command active in a container; this throws if nothing is active.
        /// </summary>
        private static string Name(CATDocumentManager iContainer) { return iContainer.getActiveCommand().getName(); }

        [Fact]
        public void OpensCommandsInItsWorkAreaAndRendersItsFrames()
        {
            var lHost = new Host();
            LCAPortal lPortal = Portal(lHost);
            // A non-stacked open lands in the persistent area and a stacked one in the transient
            // area, checked through each instance's parent.
            Assert.Same(lPortal.getWorkArea().getPersistentArea(), Open(lPortal, "Orders", false).getParent());
            Assert.Same(lPortal.getWorkArea().getTransientArea(), Open(lPortal, "Invoices", true).getParent());

            // Posting with no parameters returns the top-level frameset page, which has no body of
            // its own.
            string lPage = lHost.Post();
            Assert.Contains("<title>Sales</title>", lPage);
            Assert.DoesNotContain("<body", lPage);
            Assert.Contains("<FRAMESET rows='19,*,14' framespacing=0 border=0 >", lPage);
            Assert.Contains("<FRAME name='Banner' src='/app?frame=Main%2FMyPortal%2FHeader' frameborder=0 noresize scrolling=no>", lPage);
            Assert.Contains("<FRAMESET id='FSCOLLAPSE' cols='200,*'", lPage);
            Assert.Contains("<FRAME name='Starter1' src='/app?frame=Main%2FMyPortal%2FStarter1'", lPage);
            Assert.Contains("<FRAMESET id='WorkAreaFS' rows='50%,50%'", lPage);
            Assert.Contains("<FRAME name='CmdArea'", lPage);
            Assert.Contains("<FRAME name='Footer'", lPage);

            // Each frame is fetched on its own by posting its path under the frame key.
            Assert.Contains("<body class=\"Portal_Banner\"", lHost.Post("frame", "Main/MyPortal/Header"));
            Assert.Contains("JdgCollapse_collapse", lHost.Post("frame", "Main/MyPortal/Starter0"));

            string lFrame = lHost.Post("frame", CmdArea);
            Assert.Contains("<body class=\"StdFrame\"", lFrame);
            Assert.Contains(">Orders</td>", lFrame);
            Assert.Contains("<A class=Link name='HELP@" + CmdArea + "' target=HELP href='http://help/orders'>Help</A>", lFrame);
            Assert.Contains("'Option/OrdersOptions'", lFrame);
            Assert.Contains("'Kill/Orders'", lFrame);
            Assert.Contains("Order list", lFrame);

            // Posting Kill/Orders as the command area's action closes that command, so the
            // persistent area no longer has a child of that name.
            lHost.Post(CmdArea + "&Action", "Kill/Orders", "frame", CmdArea);
            Assert.Null(lPortal.getWorkArea().getPersistentArea().getChild("Orders"));
        }

        [Fact]
        public void PersistentAndTransientCommandsAndViews()
        {
            var lHost = new Host();
            LCAPortal lPortal = Portal(lHost);
            var lTransient = (LCAWorkArea.LCATransientStackContainer)lPortal.getWorkArea().getTransientArea();
            // Invoices is expected not to be accessible from the persistent area; after both
            // activate calls Customers is active there and the transient area still holds a single
            // stack.
            Assert.False(((LCACommandContainer)lPortal.getWorkArea().getPersistentArea()).isCommandAccessible("Invoices"));
            lPortal.activate("Invoices", null);
            lPortal.activate("Customers", null);
            Assert.Equal("Customers", Name((CATDocumentManager)lPortal.getWorkArea().getPersistentArea()));
            Assert.Equal(1, lTransient._stacks.size());

            // Each stack call adds one entry, so two stacked commands give two entries with the
            // latest one active.
            lPortal.stack("Invoices", null);
            lPortal.stack("Customers", null);
            Assert.Equal(2, lTransient._stacks.size());
            Assert.Equal("Customers", Name(lTransient));
            // Stacking sets a visibility property in the session; rendering the stack frame writes
            // the matching script call and clears the property, so the call is written only once.
            Assert.Equal("true", lHost.Session.getProperty(StackArea + "@VISIBILITY"));
            Assert.Contains("wa_setVisibility('CATForm', '" + StackArea + "', true);", lHost.Post("frame", StackArea));
            Assert.Null(lHost.Session.getProperty(StackArea + "@VISIBILITY"));

            // Closing everything leaves nothing to scroll through, and the next stack call starts
            // again from one entry.
            lTransient._internalCloseAll(null);
            Assert.False(lTransient.isScrollable());
            lPortal.stack("Orders", null);
            Assert.Equal(1, lTransient._stacks.size());
            Assert.Equal("Orders", Name(lTransient));
        }

        [Fact]
        public void NextAndPreviousWrapRoundAndTheMarkRefusesChanges()
        {
            var lHost = new Host();
            LCAPortal lPortal = Portal(lHost);
            var lTransient = (LCAWorkArea.LCATransientStackContainer)lPortal.getWorkArea().getTransientArea();
            lPortal.stack("Invoices", null);
            lPortal.stack("Customers", null);
            // With two stacked commands the area is scrollable and offers a Next action for the
            // active one.
            Assert.True(lTransient.isScrollable());
            Assert.Contains("'Next/Customers'", lHost.Post("frame", StackArea));

            // Next from Customers wraps to Invoices, Previous from Invoices wraps back to
            // Customers, and a Tag posted alone makes the named command active.
            lHost.Post(StackArea + "&Action", "Next/Customers", StackArea + "&Tag", "Customers", "frame", StackArea);
            Assert.Equal("Invoices", Name(lTransient));
            lHost.Post(StackArea + "&Action", "Previous/Invoices", "frame", StackArea);
            Assert.Equal("Customers", Name(lTransient));
            lHost.Post(StackArea + "&Tag", "Invoices", "frame", StackArea);
            Assert.Equal("Invoices", Name(lTransient));
        }

        [Fact]
        public void CloseAndCloseAll()
        {
            var lHost = new Host();
            LCAPortal lPortal = Portal(lHost);
            var lTransient = (LCAWorkArea.LCATransientStackContainer)lPortal.getWorkArea().getTransientArea();
            lPortal.stack("Invoices", null);
            lPortal.stack("Customers", null);

            // Killing the active Customers shows the stack area again with Invoices active.
            Assert.Contains("wa_setVisibility('CATForm', '" + StackArea + "', true);", lHost.Post(StackArea + "&Action", "Kill/Customers", "frame", StackArea));
            Assert.Equal("Invoices", Name(lTransient));

            lPortal.stack("Orders", null);
            // KillAll closes every stacked command and hides the stack area; the top frameset then
            // gives the command area all the height, rows 100%,0.
            Assert.Contains("'KillAllOrders'", lHost.Post("frame", StackArea));
            Assert.Contains("wa_setVisibility('CATForm', '" + StackArea + "', false);", lHost.Post(StackArea + "&Action", "KillAll", "frame", StackArea));
            Assert.Null(lTransient.getActiveCommand());
            Assert.Contains("rows='100%,0'", lHost.Post());
        }

        [Fact]
        public void SelectorIsTextForOneCommandAndAListForSeveral()
        {
            var lHost = new Host();
            LCAPortal lPortal = Portal(lHost);
            var lPersistent = (CATDocumentManager)lPortal.getWorkArea().getPersistentArea();
            lPortal.activate("Invoices", null);
            // With one command the selector is plain text, with the long title shortened by an
            // ellipsis in its middle.
            Assert.Contains(">Invoi...nt fiscal year</td>", lHost.Post("frame", CmdArea));

            lPortal.activate("Orders", null);
            string lFrame = lHost.Post("frame", CmdArea);
            // With two commands it becomes a select list with the active command selected; posting
            // a value under the area's name switches the active command.
            Assert.Contains("<select name=" + CmdArea + " class=PortletTitleBar", lFrame);
            Assert.Contains("<option value='Invoices'>Invoi...nt fiscal year", lFrame);
            Assert.Contains("<option selected value='Orders'>Orders", lFrame);

            lHost.Post(CmdArea, "Invoices", "frame", CmdArea);
            Assert.Equal("Invoices", Name(lPersistent));
        }

        [Fact]
        public void ToolbarActionReachesTheActiveCommand()
        {
            var lHost = new Host();
            // The Tools command's toolbar item renders as a link that submits Toolbar/zoom, and
            // posting that action passes zoom to _internalActivateToolbar.
            var lTools = (ToolCommand)Portal(lHost).activate("Tools", null);
            Assert.Contains("onClick=\"return submitHidden('" + CmdArea + "&Action','Toolbar/zoom','CATForm');\">Zoom</a>", lHost.Post("frame", CmdArea));
            lHost.Post(CmdArea + "&Action", "Toolbar/zoom", "frame", CmdArea);
            Assert.Equal("zoom", lTools.Activated);
        }
    }

    public class GenericStarterTests
    {
        /// <summary>
        /// Collects the names of the children under a starter's _container child, in enumeration
        /// order; a null enumeration gives an empty array.
        /// </summary>
        private static string[] Commands(CATDialog iStarter)
        {
            var lNames = new System.Collections.Generic.List<string>();
            for (java.util.Enumeration e = iStarter.getChild("_container").getChildren(); e != null && e.hasMoreElements();)
                lNames.Add(((CATDialog)e.nextElement()).getName());
            return lNames.ToArray();
        }

        [Fact]
        public void AddsTheStartersOfItsAreaAndForwardsDocumentChanges()
        {
            var lHost = new Host();
            var lPortal = (LCAPortal)lHost.Window.activate("MyPortal", null);
            // Starter area 0 holds Search then Favorites, Search's document is all, and area 1
            // holds only News.
            CATDialog lStarter = lPortal.getStarterArea(0);
            Assert.Equal(new[] { "Search", "Favorites" }, Commands(lStarter));
            Assert.Equal("all", CATDocumentManager.getDocument(lStarter.getChild("_container").getChild("Search")));
            Assert.Equal(new[] { "News" }, Commands(lPortal.getStarterArea(1)));

            // A frame created under _quickapps registers for document changes; one
            // document-changed notification sent on the starter reaches it exactly once.
            var lPart = new CATFrame((CATFrame)lStarter.getChild("_quickapps"), "Part");
            var lListener = new Listener();
            lPart.addCallback(lPart.getDocumentChangedNotification(), lListener, "on", null);
            lStarter.sendNotification(lStarter.getDocumentChangedNotification());
            Assert.Equal(1, lListener.Count);
        }
    }
}
