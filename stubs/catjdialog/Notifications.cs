// Stand-in for the web dialog framework: notifications and callbacks. A callback fires when the
// notification sent is the one registered, or of the same class and name; the target's method is
// found by name and called with (sender, notification, data).
using System.Collections.Generic;

namespace com.quavanex.catjdialog
{
    public class CATNotification
    {
        internal readonly string _name;
        internal bool _consumed;

        public CATNotification(string iName) { _name = iName; }

        public void consume() { _consumed = true; }

        internal bool matches(CATNotification n)
        {
            return n != null && (ReferenceEquals(this, n) || (GetType() == n.GetType() && _name == n._name));
        }

        public override string ToString() { return GetType().Name + "(" + _name + ")"; }
    }

    public class CATMenuNotification : CATNotification
    {
        public CATMenuNotification() : base("Menu") { }
    }

    public class CATToolbarCommandNotification : CATNotification
    {
        private string _command;
        public CATToolbarCommandNotification(string iName) : base(iName) { }
        public void set(string iString) { _command = iString; }
        /// <summary>Host side: the command carried.</summary>
        public string get() { return _command; }
    }

    public class CATHookupNotification : CATNotification
    {
        public CATHookupNotification(object iData) : base("Hookup") { }
    }

    /// <summary>Notifications collected while posted messages are translated, sent afterwards.</summary>
    public class CATNotificationList
    {
        internal readonly List<KeyValuePair<CATDialog, CATNotification>> _items = new List<KeyValuePair<CATDialog, CATNotification>>();

        public void add(CATDialog iDialog, CATNotification iNotification)
        {
            _items.Add(new KeyValuePair<CATDialog, CATNotification>(iDialog, iNotification));
        }

        /// <summary>Host side: sends every notification collected, in order.</summary>
        public void send()
        {
            foreach (var item in _items.ToArray()) item.Key.sendNotification(item.Value);
            _items.Clear();
        }
    }

    public class CATCallbackSource
    {
        private class Callback
        {
            internal CATNotification _notification;
            internal object _target;
            internal string _method;
            internal object _data;
        }

        private readonly List<Callback> _callbacks = new List<Callback>();

        public void addCallback(CATNotification iNotification, object iTarget, string iMethodName, object iData)
        {
            foreach (Callback c in _callbacks)
                if (c._notification.matches(iNotification) && c._target == iTarget && c._method == iMethodName) { c._data = iData; return; }
            _callbacks.Add(new Callback { _notification = iNotification, _target = iTarget, _method = iMethodName, _data = iData });
        }

        public void removeCallback(CATNotification iNotification, object iTarget, string iMethodName, object iData)
        {
            _callbacks.RemoveAll(c => c._notification.matches(iNotification) && c._target == iTarget && c._method == iMethodName);
        }

        public bool hasCallback(CATNotification iNotification)
        {
            return _callbacks.Exists(c => c._notification.matches(iNotification));
        }

        public void sendNotification(CATNotification iNotification)
        {
            if (iNotification == null) return;
            iNotification._consumed = false;
            foreach (Callback c in _callbacks.ToArray())
            {
                if (iNotification._consumed) break;
                if (!c._notification.matches(iNotification) || !_callbacks.Contains(c)) continue;
                var m = c._target.GetType().GetMethod(c._method, new[] { typeof(CATDialog), typeof(CATNotification), typeof(object) });
                if (m == null) throw new System.MissingMethodException(c._target.GetType().FullName, c._method);
                try { m.Invoke(c._target, new object[] { this as CATDialog, iNotification, c._data }); }
                catch (System.Reflection.TargetInvocationException e)
                {
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
            }
        }
    }
}
