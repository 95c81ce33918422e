// Stand-in for the web dialog framework: views. A view is dialogs/<view>.xml in the application's
// folder, in this host's plain XML: the root element may name the dialog Class and a Controller;
// each <Widget Class=".." Name=".."> (or View=".." Params="..") builds a child widget; each
// <Callback Widget=".." Notification=".." Method=".."> wires a notification to the controller.
using System.Collections.Generic;
using System.Reflection;
using com.quavanex.catjsystem.catjsyxmlapp;

namespace com.quavanex.catjdialog
{
    internal static class CATViews
    {
        private class Context
        {
            internal object _controller;
            internal CATDialog _root;
            internal readonly Dictionary<string, CATDialog> _widgets = new Dictionary<string, CATDialog>();
            internal readonly List<CATXmlDefaultNode> _callbacks = new List<CATXmlDefaultNode>();
        }

        [System.ThreadStatic] private static Stack<Context> _contexts;

        private static string path(string iView)
        {
            return System.IO.Path.Combine(System.AppContext.BaseDirectory, "dialogs", iView + ".xml");
        }

        internal static bool exists(string iView) { return iView != null && System.IO.File.Exists(path(iView)); }

        private static CATXmlDefaultNode load(string iView)
        {
            var lDoc = new System.Xml.XmlDocument();
            lDoc.Load(path(iView));
            return new CATXmlDefaultNode(lDoc.DocumentElement);
        }

        internal static CATDialog construct(System.Type iType, CATDialog iParent, string iName)
        {
            try { return (CATDialog)System.Activator.CreateInstance(iType, iParent, iName); }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        private static System.Type type(string iClass)
        {
            string lName = iClass.IndexOf('.') < 0 ? "com.quavanex.catjdialog." + iClass : iClass;
            System.Type t = java.lang.Class.findType(lName);
            if (t == null) throw new java.lang.ClassNotFoundException(lName);
            return t;
        }

        /// <summary>Builds a dialog from a view: of the view's Class, else a CATUserDialog.</summary>
        internal static CATDialog createFromView(CATDialog iParent, string iName, string iView, string[] iParams)
        {
            string lClass = load(iView).getAttr("Class", null);
            if (lClass == null) return new CATUserDialog(iParent, iName, iView, iParams);
            CATDialog lDialog = construct(type(lClass), iParent, iName);
            if (lDialog._view == null) instanciate(lDialog, iView, null, iParams);
            return lDialog;
        }

        internal static void instanciate(CATDialog iRoot, string iView, object iController, string[] iParams)
        {
            CATXmlDefaultNode lNode = load(iView);
            string lControllerClass = lNode.getAttr("Controller", null);
            if (iController == null && lControllerClass != null)
                iController = iParams == null ? System.Activator.CreateInstance(type(lControllerClass))
                    : System.Activator.CreateInstance(type(lControllerClass), new object[] { iParams });
            var lContext = new Context { _controller = iController ?? iRoot, _root = iRoot };
            iRoot._view = iView;
            if (iRoot._catalog == null) iRoot._catalog = iView;
            (_contexts ?? (_contexts = new Stack<Context>())).Push(lContext);
            try { iRoot.initFromXML(lNode); }
            finally { _contexts.Pop(); }
            foreach (CATXmlDefaultNode c in lContext._callbacks)
            {
                string lName = c.getAttr("Widget", null);
                CATDialog lWidget = lName == null ? iRoot : lContext._widgets[lName];
                lWidget.addCallback(notification(lWidget, c.getAttr("Notification", null)), lContext._controller, c.getAttr("Method", null), null);
            }
            iRoot.sendNotification(iRoot.getCreateNotification());
        }

        /// <summary>The widget's notification of that name, from its get...Notification method.</summary>
        private static CATNotification notification(CATDialog iWidget, string iName)
        {
            foreach (MethodInfo m in iWidget.GetType().GetMethods())
                if (m.GetParameters().Length == 0 && typeof(CATNotification).IsAssignableFrom(m.ReturnType)
                    && string.Equals(m.Name, "get" + iName + "Notification", System.StringComparison.OrdinalIgnoreCase))
                    return (CATNotification)m.Invoke(iWidget, null);
            return iWidget.notification(iName);
        }

        /// <summary>The base initFromXML: common attributes, then child widgets; other elements are
        /// left to the widget.</summary>
        internal static void initFromXML(CATDialog iDialog, CATXmlDefaultNode iNode)
        {
            foreach (System.Xml.XmlAttribute a in iNode._element.Attributes)
                setAttribute(iDialog, a.Name, a.Value);
            Context lContext = _contexts == null || _contexts.Count == 0 ? null : _contexts.Peek();
            for (java.util.Enumeration e = iNode.getChildren(); e.hasMoreElements();)
            {
                var lChild = (CATXmlDefaultNode)e.nextElement();
                if (lChild.getTag() == "Callback" && lContext != null) lContext._callbacks.Add(lChild);
                if (lChild.getTag() != "Widget") continue;
                string lName = lChild.getAttr("Name", null);
                string lView = lChild.getAttr("View", null);
                string lParams = lChild.getAttr("Params", null);
                CATDialog lWidget = lView != null ? createFromView(iDialog, lName, lView, lParams == null ? null : lParams.Split(','))
                    : construct(type(lChild.getAttr("Class", null)), iDialog, lName);
                if (lContext != null)
                {
                    lContext._widgets[lName] = lWidget;
                    FieldInfo f = lContext._controller.GetType().GetField(lName);
                    if (f != null && f.FieldType.IsInstanceOfType(lWidget)) f.SetValue(lContext._controller, lWidget);
                }
                if (lView == null) lWidget.initFromXML(lChild);
            }
        }

        /// <summary>Visible and Enable, else the widget's setter of that name taking a string, a
        /// bool or an int.</summary>
        private static void setAttribute(CATDialog iDialog, string iName, string iValue)
        {
            if (iName == "Name" || iName == "Class" || iName == "View" || iName == "Params" || iName == "Controller") return;
            if (iName == "Visible") { iDialog.setVisibility(bool.Parse(iValue)); return; }
            foreach (System.Type t in new[] { typeof(string), typeof(bool), typeof(int) })
                foreach (MethodInfo m in iDialog.GetType().GetMethods())
                {
                    ParameterInfo[] p = m.GetParameters();
                    if (p.Length == 1 && p[0].ParameterType == t && string.Equals(m.Name, "set" + iName, System.StringComparison.OrdinalIgnoreCase))
                    {
                        m.Invoke(iDialog, new object[] { t == typeof(string) ? iValue : t == typeof(bool) ? (object)bool.Parse(iValue) : int.Parse(iValue) });
                        return;
                    }
                }
        }
    }
}
