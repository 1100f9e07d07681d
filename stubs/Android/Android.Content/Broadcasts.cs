// Stand-in for Mono.Android's broadcasts: BroadcastReceiver and IntentFilter. A receiver that a
// context registers gets each intent sent with SendBroadcast whose action its filter names, on
// the main looper. Only the members that the project's files call.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Content
{
    [Register ("android/content/BroadcastReceiver", DoNotGenerateAcw = true)]
    public abstract partial class BroadcastReceiver : Java.Lang.Object
    {
        protected BroadcastReceiver ()
        {
        }

        protected BroadcastReceiver (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        public abstract void OnReceive (Context context, Intent intent);
    }

    [Register ("android/content/IntentFilter", DoNotGenerateAcw = true)]
    public partial class IntentFilter : Java.Lang.Object
    {
        readonly List<string> actions = new List<string> ();

        public IntentFilter ()
        {
        }

        public IntentFilter (string action)
        {
            AddAction (action);
        }

        public void AddAction (string action) { actions.Add (action); }

        public bool HasAction (string action) { return actions.Contains (action); }
    }

    public abstract partial class Context
    {
        static readonly List<KeyValuePair<BroadcastReceiver, IntentFilter>> receivers = new List<KeyValuePair<BroadcastReceiver, IntentFilter>> ();

        public virtual Intent RegisterReceiver (BroadcastReceiver receiver, IntentFilter filter)
        {
            lock (receivers)
                receivers.Add (new KeyValuePair<BroadcastReceiver, IntentFilter> (receiver, filter));
            return null;
        }

        public virtual void UnregisterReceiver (BroadcastReceiver receiver)
        {
            lock (receivers)
                receivers.RemoveAll (r => r.Key == receiver);
        }

        /// <summary>Hands the intent to each registered receiver whose filter names its action, on the main looper.</summary>
        public virtual void SendBroadcast (Intent intent)
        {
            List<KeyValuePair<BroadcastReceiver, IntentFilter>> targets;
            lock (receivers)
                targets = receivers.FindAll (r => r.Value.HasAction (intent.Action));
            var context = ApplicationContext;
            foreach (var target in targets)
                new Android.OS.Handler (Android.OS.Looper.MainLooper).Post (() => target.Key.OnReceive (context, intent));
        }
    }
}
