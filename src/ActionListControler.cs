/*
 * Builds a vertical list of link widgets, one per action that the session's action manager returns
 * for a set of UIDs and a category. Every setObject and setObjects overload ends in
 * buildActionList, which first destroys the children of zone, then fetches the action set and lays
 * out one link per row. It then rewinds the set so it can be walked again from the start. No
 * constructor here assigns zone, yet both clear and buildActionList use it.
 */
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.action;
using com.quavanex.PPRNBregistry.action.defaultkit;
using com.quavanex.PPRNBregistry.action.interfaces;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;

namespace com.quavanex.PPRNBJdialog
{
public class ActionListControler : CATUserDialog
{
   public CATFrame zone;
   /// <summary>
   /// Last action set built, kept after the build with its cursor reset to the start.
   /// </summary>
   public ActionRepSet setOfActions = null;
   public CATTrace _trace = null;

   public ActionListControler(CATDialog iParent, string iName)
      : base(iParent, iName, "PPRActionListWidget")
   {
      _trace = CATTrace.getTrace("ActionListControler");
      _trace.println("build ActionListControler widget");
   }

   public ActionListControler()
   {
      setOfActions = null;
      _trace = CATTrace.getTrace("ActionListControler");
   }

   public virtual void setObjects(PortalUID[] uids)
   {
      buildActionList(uids, "");
   }

   public virtual void setObject(PortalUID uid)
   {
      PortalUID[] uids = new PortalUID[1];
      uids[0] = uid;
      buildActionList(uids, "");
   }

   public virtual void setObjects(PortalUID[] uids, string category)
   {
      buildActionList(uids, category);
   }

   public virtual void setObject(PortalUID uid, string category)
   {
      PortalUID[] uids = new PortalUID[1];
      uids[0] = uid;
      buildActionList(uids, category);
   }

   /**
     * Supprime la zone de ActionList
     * <br><b>Role:</b> suppression des boutons de l'ancien contexte
     */
   public virtual void clear()
   {
      // All work is in the iterator clause and the loop body is empty: each child of zone is asked
      // to destroy itself, and a null enumeration counts as no children.
      for (java.util.Enumeration children = zone.getChildren(); (children != null) && (children.hasMoreElements());
         ((CATDialog)(children.nextElement())).requestDestruction());
   }

   /// <summary>
   /// The overloads without a category pass an empty string here.
   /// </summary>
   public virtual void buildActionList(PortalUID[] uids, string category)
   {
      clear();
      CATSession session = getSession();
      if (session != null) {
         PPRActionManager mng = (PPRActionManager) session.getProperty("PPR.ActionManager");
         setOfActions = mng.getExternalActionsList(session, uids, null, category, 3);
         // On a null result zone stays empty and packing is skipped.
         if (setOfActions != null) {
           int n = 0;
           while (setOfActions.next()) {
             ActionRepIF actionRep = ((ActionRow)setOfActions.getRow()).getRep();
             CATLink lnk = new CATLink(zone, "lnk" + n);
             lnk.setTitle(actionRep.getAlias());
             lnk.setEnable(actionRep.isEnabled());
             // The row index n grows by one per action, so the third action gets n = 2.
             zone.setConstraints(lnk, new GC(0, n, 1, 1, 5, 0));
             n++;
           }
           // Rewound so later readers of setOfActions start from the first row.
           setOfActions.resetPosition();
           zone.setPacked(true);
         }
      }
   }
}
}
