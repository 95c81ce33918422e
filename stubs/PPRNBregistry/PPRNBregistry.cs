// Stand-in for the portal registry module (com.quavanex.PPRNBregistry): the action manager that
// the host puts in the session property "PPR.ActionManager", and the naming, icon and tree services.
using System.Collections.Generic;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.uid;

namespace com.quavanex.PPRNBregistry.action.interfaces
{
    public interface ActionRepIF
    {
        string getAlias();
        bool isEnabled();
    }
}

namespace com.quavanex.PPRNBregistry.action.defaultkit
{
    using com.quavanex.PPRNBregistry.action.interfaces;

    public class ActionRow
    {
        private readonly ActionRepIF _rep;
        internal ActionRow(ActionRepIF iRep) { _rep = iRep; }
        public ActionRepIF getRep() { return _rep; }
    }
}

namespace com.quavanex.PPRNBregistry.action
{
    using com.quavanex.PPRNBregistry.action.defaultkit;
    using com.quavanex.PPRNBregistry.action.interfaces;

    /// <summary>Rows walked by next(); resetPosition() rewinds.</summary>
    public class ActionRepSet
    {
        private readonly List<ActionRow> _rows;
        private int _position = -1;
        internal ActionRepSet(List<ActionRow> iRows) { _rows = iRows; }
        public bool next() { return ++_position < _rows.Count; }
        public object getRow() { return _rows[_position]; }
        public void resetPosition() { _position = -1; }
    }

    public class PPRActionManager
    {
        private class Action : ActionRepIF
        {
            internal string _category, _type, _alias;
            internal bool _enabled;
            public string getAlias() { return _alias; }
            public bool isEnabled() { return _enabled; }
        }

        private readonly List<Action> _actions = new List<Action>();

        /// <summary>Host side: registers an action for a category and an object type.</summary>
        public void addAction(string iCategory, string iType, string iAlias, bool iEnabled)
        {
            _actions.Add(new Action { _category = iCategory, _type = iType, _alias = iAlias, _enabled = iEnabled });
        }

        /// <summary>The actions of the category that apply to the type of every object given.</summary>
        public ActionRepSet getExternalActionsList(CATSession iSession, PortalUID[] uids, object x, string category, int n)
        {
            var lRows = new List<ActionRow>();
            foreach (Action a in _actions)
                if (a._category == category && uids != null && uids.Length > 0 && System.Array.TrueForAll(uids, u => u.getType() == a._type))
                    lRows.Add(new ActionRow(a));
            return new ActionRepSet(lRows);
        }
    }
}

namespace com.quavanex.PPRNBregistry.services.naming
{
    public class PPRObjectNameServices
    {
        public static string getTypeName(CATSession iSession, PortalUID u) { return u.getType(); }
        public static string getObjectName(CATSession iSession, PortalUID u) { return u.getName(); }
    }
}

namespace com.quavanex.PPRNBregistry.services.icon
{
    public class PPRObjectIconServices
    {
        /// <summary>The icon of the object's type: "I_&lt;type&gt;.gif", none without a type.</summary>
        public static string getIconName(CATSession iSession, PortalUID u) { return u.getType() == null ? null : "I_" + u.getType() + ".gif"; }
    }
}

namespace com.quavanex.PPRNBregistry.services.tree
{
    public class PPRTreeRootList
    {
        private static readonly Dictionary<string, java.util.Vector> _lists = new Dictionary<string, java.util.Vector>();

        /// <summary>Keeps the roots for the environment and the list name.</summary>
        public static void loadTreeRootList(CATEnvironment iEnv, string iRepoName, object x, java.util.Vector iRoots)
        {
            if (iEnv == null || iRepoName == null) throw new com.quavanex.PPRNBbase.exception.CATPPRAccessError("no tree root list " + iRepoName);
            lock (_lists) _lists[iEnv.GetHashCode() + "/" + iRepoName] = iRoots;
        }

        /// <summary>Host side: the roots kept for the environment and the list name.</summary>
        public static java.util.Vector getTreeRootList(CATEnvironment iEnv, string iRepoName)
        {
            java.util.Vector v;
            lock (_lists) return _lists.TryGetValue(iEnv.GetHashCode() + "/" + iRepoName, out v) ? v : null;
        }
    }
}

