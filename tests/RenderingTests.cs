/*
 * Exercises single widgets against a test host. Each widget is created on the host page and the
 * page is rendered by posting with no parameters. The test then checks the markup, the reported
 * size or whether a refresh is due. Posting a value under a widget's path checks how it takes
 * input. In these assertions one character of text counts 7 units wide, and the sizes are traced
 * from that. Greeting is a minimal HTMLWriter with constant markup that records the last message
 * sent to it.
 */
using com.quavanex.catjdialog;
using com.quavanex.catjdialog.catjdgxml;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBJdialog.ActiveX;
using com.quavanex.PPRNBJdialog.component;
using com.quavanex.PPRNBJdialog.dialog;
using com.quavanex.PPRNBJdialog.utils;
using Xunit;

namespace PPRNBJdialog.Tests
{
    public class ReportLaunchTests
    {
        [Fact]
        public void WritesTheLaunchOnceAfterSetState()
        {
            var lHost = new Host();
            var lLaunch = new CATReportLaunchActiveXCommand(lHost.Page(), "Launch");
            lLaunch.set_viewerId("V1");
            lLaunch.set_command("Report");
            lLaunch.set_cab("viewer.cab");
            // setState(true) arms the launch: the next render writes the start call and an onLoad
            // hook, then clears the state so a second render writes nothing.
            lLaunch.setState(true);

            string lPage = lHost.Post();
            Assert.Contains("viewerCommandStartCommand(\"V1\",\"Report\",\"viewer.cab\")", lPage);
            Assert.Contains("onLoad=\"CATReportLaunchActiveXCommand();\"", lPage);
            Assert.False(lLaunch.isState());
            Assert.DoesNotContain("viewerCommandStartCommand", lHost.Post());
        }

        [Fact]
        public void TheXmlRendererGivesTheBaseNodeAndIgnoresMessages()
        {
            var lHost = new Host();
            var lLaunch = new CATReportLaunchActiveXCommand(lHost.Page(), "Launch");
            var lRenderer = new CATXMLRenderer();
            // The XML renderer's node carries the widget's full path as Name; processing an empty
            // notification list only has to complete without throwing.
            CATXMLNode lNode = lRenderer.get(lLaunch);
            Assert.Equal("Main/Page/Launch", lNode.getAttr("Name", null));
            lRenderer.process(new CATNotificationList(), lLaunch, lNode);
        }
    }

    public class ComboBoxExtTests
    {
        /// <summary>
        /// Shared fixture: a combo on the host page with items a and b, and b selected.
        /// </summary>
        private static CATComboBoxExt Combo(Host iHost)
        {
            var lCombo = new CATComboBoxExt(iHost.Page(), "Combo");
            lCombo.setItems(new[] { "a", "b" });
            lCombo.setSelection("b");
            return lCombo;
        }

        [Fact]
        public void WritesTheFieldArrowAndScriptAndTakesAPostedValue()
        {
            var lHost = new Host();
            CATComboBoxExt lCombo = Combo(lHost);
            string lPage = lHost.Post();
            Assert.Contains("<input type=text name=Main/Page/Combo class=Combo onMouseDown='hideComboExt()' maxlength=10000", lPage);
            Assert.Contains("value='b'", lPage);
            Assert.Contains("src='/jdialog/icons/Theme_Default/ComboArrow.gif'", lPage);
            // The init call lists the items and the selected index, which is 1 for b.
            Assert.Contains("initComboExt('CATForm', 'Main/Page/Combo', true, false, ['a', 'b'], 1, false);", lPage);

            // A value posted under the combo's path replaces the selection.
            lHost.Post("Main/Page/Combo", "a");
            Assert.Equal("a", lCombo.getSelection());
        }

        [Fact]
        public void DisabledAndReadOnlyVariants()
        {
            var lHost = new Host();
            CATComboBoxExt lCombo = Combo(lHost);
            // A non-editable combo renders read-only with a default cursor; disabling it as well
            // swaps in the disabled arrow and drops the init script.
            lCombo.setEditable(false);
            string lPage = lHost.Post();
            Assert.Contains(" READONLY UNSELECTABLE=on onMouseDown='touchComboExt(event);'", lPage);
            Assert.Contains("cursor:default;", lPage);

            lCombo.setEnable(false);
            lPage = lHost.Post();
            Assert.Contains(" DISABLED=true", lPage);
            Assert.Contains("ComboArrowD.gif", lPage);
            Assert.DoesNotContain("initComboExt", lPage);
        }

        [Fact]
        public void ATranslatedComboShowsLabelsAndReadsItsTag()
        {
            var lHost = new Host();
            CATComboBoxExt lCombo = Combo(lHost);
            // With a translator, the field shows the label Beta and the internal value b goes into
            // a hidden Tag field. The script receives value and label pairs.
            lCombo.setItemTranslator(new PPRCATTranslator(new[] { "a", "b" }, new[] { "Alpha", "Beta" }, false));
            string lPage = lHost.Post();
            Assert.Contains("<input type=\"hidden\" name=\"Main/Page/Combo&Tag\" value=\"b\">", lPage);
            Assert.Contains("value='Beta'", lPage);
            Assert.Contains("true, true, ['a', 'Alpha', 'b', 'Beta'], 1", lPage);

            // A posted label maps back to its value, while a posted Tag sets the value directly.
            lHost.Post("Main/Page/Combo", "Alpha");
            Assert.Equal("b", lCombo.getSelection());
            lHost.Post("Main/Page/Combo&Tag", "a");
            Assert.Equal("a", lCombo.getSelection());
        }

        [Fact]
        public void SizeFollowsWidthAndHeight()
        {
            var lHost = new Host();
            CATComboBoxExt lCombo = Combo(lHost);
            CATSize lSize = lHost.Renderer.getSize(lCombo);
            // Default traced: 16 columns give 16*7+6 = 118 wide and one 14-unit line plus 6 gives
            // 20 high. After setWidth(2) and setHeight(3) the size is 2*7+23 = 37 by 3*14+6 = 48.
            Assert.Equal(new[] { 16 * 7 + 6, 14 + 6 }, new[] { lSize.w, lSize.h });
            lCombo.setWidth(2);
            lCombo.setHeight(3);
            lSize = lHost.Renderer.getSize(lCombo);
            Assert.Equal(new[] { 2 * 7 + 23, 3 * 14 + 6 }, new[] { lSize.w, lSize.h });
        }
    }

    public class SubmitAndViewURLTests
    {
        [Fact]
        public void SubmitURLWritesAFormThatThePageSubmits()
        {
            var lHost = new Host();
            var lSubmit = new CATSubmitURL(lHost.Page(), "Submit");
            // Without a URL nothing is written and no refresh is due. Setting one makes a refresh
            // due, and the render then closes the page form, opens a submitDatas form posting to
            // the URL and submits it from script.
            Assert.DoesNotContain("submitDatas", lHost.Post());
            Assert.False(lHost.Renderer.isRefreshNeeded(lSubmit));

            lSubmit.setURL("http://host/target");
            Assert.True(lHost.Renderer.isRefreshNeeded(lSubmit));
            string lPage = lHost.Post();
            Assert.Contains("</form>\n<form ACTION=\"http://host/target\" name=\"submitDatas\" method=POST>", lPage);
            Assert.Contains("window.document.forms['submitDatas'].submit();", lPage);
            CATSize lSize = lHost.Renderer.getSize(lSubmit);
            // The widget takes no room: width plus height is 0.
            Assert.Equal(0, lSize.w + lSize.h);

            // Double quotes in the URL are written as &quot; inside the ACTION attribute.
            lSubmit.setURL("http://host/find?q=\"a b\"");
            Assert.Contains("<form ACTION=\"http://host/find?q=&quot;a b&quot;\" name=", lHost.Post());
        }

        [Fact]
        public void ViewURLWritesAnIFrameSizedToItsPosition()
        {
            var lHost = new Host();
            var lView = new CATViewURL(lHost.Page(), "View");
            Assert.DoesNotContain("IFRAME", lHost.Post());
            // The ampersand and apostrophes in the URL are entity-escaped in SRC, and the frame is
            // given 400 by 400.
            lView.setURL("http://host/a?x=1&y='2'");
            Assert.True(lHost.Renderer.isRefreshNeeded(lView));
            Assert.Contains("<IFRAME NAME=\"View\" SRC=\"http://host/a?x=1&amp;y=&#39;2&#39;\" width=\"400\" height=\"400\"", lHost.Post());
        }
    }

    /// <summary>
    /// Writes a fixed bold greeting and keeps the last posted message joined to its suffix with a
    /// bar.
    /// </summary>
    public class Greeting : HTMLWriter
    {
        public string Posted;
        public Greeting(CATDialog iParent, string iName) : base(iParent, iName) { }
        public override void writeHTML(java.io.Writer iWriter) { iWriter.write("<b>Hello</b>"); }
        public override void translateMessage(CATNotificationList iNotifications, HTMLWriter iDialog, string iMessage, string iMessageEx) { Posted = iMessage + "|" + iMessageEx; }
    }

    public class HTMLWriterTests
    {
        [Fact]
        public void ItsMarkupGoesIntoThePageAndPostedMessagesReachIt()
        {
            var lHost = new Host();
            var lGreeting = new Greeting(lHost.Page(), "Hi");
            Assert.Contains("<b>Hello</b>\n", lHost.Post());
            // Posting under the widget path with &Ex appended delivers the value as the message
            // and Ex as the extra part, giving clicked|Ex.
            lHost.Post("Main/Page/Hi&Ex", "clicked");
            Assert.Equal("clicked|Ex", lGreeting.Posted);
        }
    }

    public class MultiValueComboRendererTests
    {
        [Fact]
        public void WritesTheTextareaArrowAndScriptAndTakesPostedText()
        {
            var lHost = new Host();
            var lCombo = new LCAMultiValueCombo(lHost.Page(), "MV");
            // Before any values are set, the combo renders the disabled arrow.
            Assert.Contains("ComboArrowD.gif", lHost.Post());
            lCombo.setAllowedValues(new[] { "a", "it's" });
            lCombo.setValues(new[] { "a", "<b>" });

            string lPage = lHost.Post();
            // In the textarea the values are HTML-escaped and joined by CRLF. The script gets them
            // unescaped except for apostrophes, which are backslash-escaped.
            Assert.Contains("<textarea class='MVCombo' name=Main/Page/MV cols=20 rows=4 READONLY>a\r\n&lt;b&gt;</textarea>", lPage);
            Assert.Contains("initMVCombo('CATForm', 'Main/Page/MV', false, false, ['a', 'it\\'s'], ['a', '<b>'], false);", lPage);

            // Posted text is split on CRLF into the new values.
            lHost.Post("Main/Page/MV", "x\r\ny");
            Assert.Equal(new[] { "x", "y" }, lCombo.getValues());
        }
    }

    public class UnionRendererTests
    {
        [Fact]
        public void RendersOnlyTheSelectedChildAtItsSize()
        {
            var lHost = new Host();
            // UnionView's union starts with the child showing Bee selected. Only that child
            // renders, and its width, 3*7 = 21, is the union's width; selecting C renders Sea
            // instead.
            var lUnion = (LCAUnion)lHost.Window.activate("UnionView", null).getChild("Union");
            string lPage = lHost.Post();
            Assert.Contains("Bee", lPage);
            Assert.DoesNotContain("Sea", lPage);
            Assert.Equal(3 * 7, lHost.Renderer.getSize(lUnion).w);
            lUnion.setSelection("C");
            Assert.Contains("Sea", lHost.Post());
        }

        [Fact]
        public void NoSelectionRendersNothing()
        {
            var lHost = new Host();
            // A union with a child but no selection renders none of it and has height 0.
            var lUnion = new LCAUnion(lHost.Page(), "Empty");
            new CATLabel(lUnion, "A").setTitle("Ay");
            Assert.DoesNotContain("Ay", lHost.Post());
            Assert.Equal(0, lHost.Renderer.getSize(lUnion).h);
        }
    }

    public class ObjectListTests
    {
        [Fact]
        public void WritesARowPerObjectWithItsTypeIcon()
        {
            var lHost = new Host();
            var lList = new PPRObjectContainer(lHost.Page(), "Objects");
            // An empty list renders one blank cell and measures 30 by 18.
            Assert.Contains("<td>&nbsp;</td>", lHost.Post());
            Assert.Equal(new[] { 30, 18 }, new[] { lHost.Renderer.getSize(lList).w, lHost.Renderer.getSize(lList).h });

            // Each object becomes one row with its type as icon and title, and names are
            // HTML-escaped. Row classes alternate between Table0Bis and Table0.
            lList.setObjectList(new[] { new PortalUID("Part", "P<1>"), new PortalUID("Doc", "Spec") });
            Assert.True(lHost.Renderer.isRefreshNeeded(lList));
            string lPage = lHost.Post();
            Assert.Contains("<tr><td class=Table0Bis nowrap><IMG border=0 align=absmiddle width=16 title='Part' style='margin-right:5px' SRC='/jdialog/icons/I_Part.gif'>P&lt;1&gt;</td></tr>", lPage);
            Assert.Contains("<tr><td class=Table0    nowrap>", lPage);
            // Both names are four characters, so the width is 21+4*7 = 49; two rows of 18 give a
            // height of 36.
            CATSize lSize = lHost.Renderer.getSize(lList);
            Assert.Equal(new[] { 21 + 4 * 7, 2 * 18 }, new[] { lSize.w, lSize.h });
        }
    }

    public class ResizeLabelRendererTests
    {
        [Fact]
        public void WritesHeadingLinkImageAndTitleAndALinkPostNavigates()
        {
            var lHost = new Host();
            // Level 2 gives an h2 heading; with link on, the title is an anchor that posts LINK
            // under the label's path, and a hidden field of that name is written empty.
            var lLabel = new CATResizeLabel(lHost.Page(), "Label", 2);
            lLabel.setTitle("A & B");
            lLabel.setImage("pic.gif");
            lLabel.setTooltip("tip");
            lLabel.setLink(true);
            var lListener = new Listener();
            lLabel.addCallback(lLabel.getNavigateNotification(), lListener, "on", null);

            string lPage = lHost.Post();
            Assert.Contains("<h2><a class=ResizeLabel href=\"#\"  name='Main/Page/Label' onClick=\"submitHidden('Main/Page/Label','LINK','CATForm');\" title='tip'>", lPage);
            Assert.Contains("src='/jdialog/icons/pic.gif' onload=\"resizeImage(this, 130, 110)\"", lPage);
            Assert.Contains(">A &amp; B</a></h2>", lPage);
            Assert.Contains("<input type=\"hidden\" name=\"Main/Page/Label\" value=\"\">", lPage);

            // Only the exact value LINK fires the navigate notification; any other posted value is
            // ignored.
            lHost.Post("Main/Page/Label", "other");
            Assert.Equal(0, lListener.Count);
            lHost.Post("Main/Page/Label", "LINK");
            Assert.Equal(1, lListener.Count);
            CATSize lSize = lHost.Renderer.getSize(lLabel);
            // The five characters of A & B give 5*9+24 = 69 wide, and the height is 18+12 = 30.
            Assert.Equal(new[] { 5 * 9 + 24, 18 + 12 }, new[] { lSize.w, lSize.h });
        }

        [Fact]
        public void WithoutLevelOrLinkOnlyTheTitle()
        {
            var lHost = new Host();
            // With no level and no link only the title text is written, with no h0 heading and no
            // anchor.
            new CATResizeLabel(lHost.Page(), "Label").setTitle("Plain");
            string lPage = lHost.Post();
            Assert.Contains("Plain", lPage);
            Assert.DoesNotContain("<h0>", lPage);
            Assert.DoesNotContain("ResizeLabel href", lPage);
        }
    }
}
