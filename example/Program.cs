// Plays the host's part: opens a session, answers a quick-open request for the example's portal,
// opens two commands in the portal's work area, then posts a selection back and prints each page.
using System;
using com.quavanex.catjdialog;
using com.quavanex.catjdialog.catjdghtml;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBJdialog.portal;
using com.quavanex.PPRNBJdialog.servlet;

public static class Program
{
    private static java.util.Hashtable Parameters(params string[] iFields)
    {
        var lParams = new java.util.Hashtable();
        for (int i = 0; i < iFields.Length; i += 2) lParams.put(iFields[i], iFields[i + 1]);
        return lParams;
    }

    private static void Print(string iTitle, CATServletRequest iRequest)
    {
        Console.WriteLine("===== " + iTitle);
        Console.WriteLine(iRequest.getBody());
    }

    public static void Main()
    {
        CATSession lSession = new CATSession();

        // The quick-open servlet creates the session's windows and opens the home page.
        var lOpen = new CATServletRequest("GET", "/portal", Parameters("HomePage", "ExamplePortal"), "Mozilla/5.0");
        new PPRQuickOpenServlet().request("", lSession, lOpen);
        Print("Portal page", lOpen);

        var lManager = (CATHTMLSessionManager)CATSessionManager.getSessionManager(lSession);
        CATDocumentManager lWindow = lManager.getCommandWindow(null);
        var lRenderer = (CATHTMLRenderer)lManager.getRenderer(lWindow, "html");
        var lPortal = (LCAPortal)lWindow.getActiveCommand();

        // Commands reach the work area through the page's activation notifications.
        CATPrivate.getPageHookup(lPortal).sendNotification(new CATPrivate.CATActivateNotification("Orders", false, null, null));
        CATPrivate.getPageHookup(lPortal).sendNotification(new CATPrivate.CATActivateNotification("Customers", false, null, null));
        string lArea = lPortal.getWorkArea().getPersistentArea().getPath();

        var lFrame = new CATServletRequest("GET", "/portal", Parameters("frame", lArea), "Mozilla/5.0");
        lRenderer.render(lFrame.getOutput(), "/portal", lFrame.getParameters());
        Print("Work area command page", lFrame);

        // The user picks "Orders" in the command selector of the work area.
        var lPost = new CATServletRequest("POST", "/portal", Parameters(lArea, "Orders", "frame", lArea), "Mozilla/5.0");
        lRenderer.render(lPost.getOutput(), "/portal", lPost.getParameters());
        Print("Work area after selecting Orders", lPost);
    }
}
