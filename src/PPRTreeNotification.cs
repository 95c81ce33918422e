/*
 * Carries a tree refresh request: one or more node UIDs and an action code, Refresh (1) or Update
 * (2). The UIDs also go to the base hookup notification. A single UID is wrapped in a one-element
 * array; the no-argument form leaves the nodes null and the action 0.
 */
using com.quavanex.PPRNBbase.uid;

namespace com.quavanex.PPRNBJdialog
{
/**
 * Notification to refresh the tree(using CATTreeView.hookNotification).
 */
public class PPRTreeNotification : com.quavanex.catjdialog.CATHookupNotification {

   public PPRTreeNotification() : base(null) {
   }

   public PPRTreeNotification(PortalUID curId, int action) : base(curId) {
       _node = new PortalUID[1];
       _node[0] = curId;
       _action = action;
    }

    public PPRTreeNotification(PortalUID[] curIds, int action) : base(curIds) {
       _node = curIds;
       _action = action;
    }

    public virtual int getAction() {
       return _action;
    }

    public virtual PortalUID[] getNodeIds() {
       return _node;
    }
    private int _action=0;
    private PortalUID[] _node = null;
    public const int Refresh = 1;
    public const int Update = 2;
}
}
