// Stand-in for AndroidX Fragment's FragmentManager and FragmentTransaction, the fragment lifecycle
// calls, Activity.RunOnUiThread, Looper.MyLooper and the support library v4 Fragment
// (Android.Support.V4.App.Fragment, an AndroidX fragment under its old name). As on a device, a
// committed transaction waits for the main looper (or for the activity to start or resume, or for
// CommitNow / ExecutePendingTransactions); when it runs, its fragments are created with their views
// and started and resumed as far as their activity (or parent fragment) is. A fragment that an
// entry still on the back stack added or took away is kept created when taken away, its view
// destroyed. Only the members that the project's files call.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace AndroidX.Fragment.App
{
    public partial class Fragment
    {
        FragmentManager fragmentManager;

        /// <summary>The manager the fragment was added to (the activity's while it is not added).</summary>
        public FragmentManager FragmentManager {
            get { return fragmentManager ?? Activity?.SupportFragmentManager; }
            internal set { fragmentManager = value; }
        }

        public string Tag { get; internal set; }

        public View View { get; internal set; }

        public Android.Content.Res.Resources Resources { get { return Context != null ? Context.Resources : Android.Content.Res.Resources.System; } }

        public virtual View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return null;
        }

        public virtual void OnViewCreated (View view, Bundle savedInstanceState)
        {
        }

        public virtual void OnStart ()
        {
        }

        public virtual void OnResume ()
        {
        }

        public virtual void OnPause ()
        {
        }

        public virtual void OnStop ()
        {
        }

        public virtual void OnDestroyView ()
        {
        }

        public virtual void OnDestroy ()
        {
        }
    }

    public partial class FragmentActivity
    {
        FragmentManager supportFragmentManager;

        public virtual FragmentManager SupportFragmentManager {
            get { return supportFragmentManager ?? (supportFragmentManager = new FragmentManager (this)); }
        }
    }

    public partial class DialogFragment
    {
        /// <summary>Adds the fragment under the tag; its dialog is created (before its view, which goes into it) and shown.</summary>
        public virtual void Show (FragmentManager manager, string tag)
        {
            manager.BeginTransaction ().Add (this, tag).Commit ();
        }

        /// <summary>As on Android, a fragment shown as a dialog (no container) has its dialog before OnCreateView.</summary>
        internal override void BeforeCreateView ()
        {
            if (Dialog != null || ContainerId != 0)
                return;
            var dialog = Dialog = OnCreateDialog (null);
            if (dialog == null)
                return;
            dialog.CancelEvent += (s, e) => OnCancel (dialog);
            dialog.DismissEvent += (s, e) => {
                if (dialog != Dialog)
                    return;
                OnDismiss (dialog);
                var manager = FragmentManager;
                if (manager != null && manager.added.Contains (this))
                    manager.BeginTransaction ().Remove (this).Commit ();
            };
        }

        /// <summary>A fragment taken away takes its dialog with it (OnDismiss is not told, as on Android).</summary>
        internal override void AfterDestroyView ()
        {
            var dialog = Dialog;
            if (dialog == null || ContainerId != 0)
                return;
            Dialog = null;
            dialog.Dismiss ();
        }

        /// <summary>The fragment's view is the dialog's content; the dialog shows as the fragment starts, however it was added.</summary>
        internal override void AfterCreateView ()
        {
            if (Dialog == null || ContainerId != 0)
                return;
            if (View != null)
                Dialog.SetContentView (View);
            Dialog.Show ();
        }
    }

    /// <summary>
    /// The fragments of an activity: each added fragment keeps its container id and tag.
    /// </summary>
    [Register ("androidx/fragment/app/FragmentManager", DoNotGenerateAcw = true)]
    public partial class FragmentManager : Java.Lang.Object
    {
        internal readonly List<Fragment> added = new List<Fragment> ();
        readonly List<Fragment> kept = new List<Fragment> ();
        internal readonly Stack<List<Action>> backStack = new Stack<List<Action>> ();
        readonly List<Action> pending = new List<Action> ();
        internal int backStackIndex;

        /// <summary>How far its fragments go: 0 created (or stopped), 1 started, 2 resumed.</summary>
        int level;

        readonly FragmentActivity activity;
        readonly Fragment parent;

        /// <summary>The activity's manager: its fragments go as far as the activity is.</summary>
        internal FragmentManager (FragmentActivity activity)
        {
            this.activity = activity;
            level = activity == null ? 0
                : activity.state == Android.App.Activity.State.Resumed ? 2
                : activity.state == Android.App.Activity.State.Started || activity.state == Android.App.Activity.State.Paused ? 1 : 0;
        }

        /// <summary>Runs the work (a committed transaction, a pop) after what waits before it, on the main looper unless something runs them sooner.</summary>
        internal void Enqueue (Action action)
        {
            pending.Add (action);
            if (pending.Count == 1)
                new Handler (Looper.MainLooper).Post (() => ExecutePendingTransactions ());
        }

        /// <summary>Runs the committed transactions that wait, in order; false when none did.</summary>
        public virtual bool ExecutePendingTransactions ()
        {
            var ran = false;
            while (pending.Count > 0) {
                var next = pending [0];
                pending.RemoveAt (0);
                if (Activity == null || !Activity.IsDestroyed)
                    next ();
                ran = true;
            }
            return ran;
        }

        /// <summary>A fragment's child manager: its fragments go as far as that fragment, in its activity.</summary>
        internal FragmentManager (Fragment parent)
        {
            this.parent = parent;
            level = parent.resumed ? 2 : parent.started ? 1 : 0;
        }

        internal FragmentActivity Activity => parent != null ? parent.Activity : activity;

        public virtual IList<Fragment> Fragments { get { return added.AsReadOnly (); } }

        public virtual int BackStackEntryCount { get { return backStack.Count; } }

        public virtual FragmentTransaction BeginTransaction ()
        {
            return new FragmentTransaction (this);
        }

        public virtual Fragment FindFragmentByTag (string tag)
        {
            return tag == null ? null : added.FindLast (f => f.Tag == tag);
        }

        public virtual Fragment FindFragmentById (int id)
        {
            return added.FindLast (f => f.ContainerId == id);
        }

        /// <summary>Runs the waiting transactions, then undoes the last one put on the back stack; false when there is none.</summary>
        public virtual bool PopBackStackImmediate ()
        {
            ExecutePendingTransactions ();
            if (backStack.Count == 0)
                return false;
            var undo = backStack.Pop ();
            for (int i = undo.Count - 1; i >= 0; i--)
                undo [i] ();
            return true;
        }

        internal void Attach (Fragment fragment, int containerId, string tag)
        {
            fragment.FragmentManager = this;
            fragment.ContainerId = containerId;
            if (tag != null)
                fragment.Tag = tag;
            added.Add (fragment);
            if (!kept.Remove (fragment)) {
                fragment.Activity = Activity;
                fragment.OnAttach (Activity);
                fragment.OnCreate (null);
            }
            fragment.BeforeCreateView ();
            var inflater = Activity != null ? Activity.LayoutInflater : null;
            var view = fragment.OnCreateView (inflater, null, null);
            fragment.View = view;
            if (view != null)
                fragment.OnViewCreated (view, null);
            fragment.AfterCreateView ();
            if (level >= 1) {
                fragment.started = true;
                fragment.OnStart ();
                fragment.childFragmentManager?.MoveTo (1, true);
            }
            if (level >= 2 && fragment.maxLevel >= 2) {
                fragment.resumed = true;
                fragment.OnResume ();
                fragment.childFragmentManager?.MoveTo (2, true);
            }
        }

        /// <summary>
        /// Brings the fragments (and theirs) up to started (1) or resumed (2) with the activity, or
        /// down to paused (1), stopped (0) or destroyed (-1, as the activity is destroyed); each step
        /// runs once per fragment. Then the waiting transactions run, as a device runs them when the
        /// activity starts or resumes.
        /// </summary>
        internal void MoveTo (int level, bool up)
        {
            this.level = level;
            if (level < 0) {
                added.AddRange (kept);
                kept.Clear ();
            }
            foreach (var fragment in added.ToArray ()) {
                if (!up)
                    fragment.childFragmentManager?.MoveTo (level, up);
                if (!up && level < 2 && fragment.resumed) {
                    fragment.resumed = false;
                    fragment.OnPause ();
                }
                if (!up && level < 1 && fragment.started) {
                    fragment.started = false;
                    fragment.OnStop ();
                }
                if (up && level >= 1 && !fragment.started) {
                    fragment.started = true;
                    fragment.OnStart ();
                }
                if (up && level >= 2 && fragment.maxLevel >= 2 && !fragment.resumed) {
                    fragment.resumed = true;
                    fragment.OnResume ();
                }
                if (up)
                    fragment.childFragmentManager?.MoveTo (level, up);
                if (level < 0)
                    Detach (fragment);
            }
            if (level >= 0)
                ExecutePendingTransactions ();
        }

        /// <summary>
        /// Takes the fragment away. One an entry still on the back stack holds (it added or took
        /// away the fragment) is kept created (attached, its OnCreate's state kept) as on a device:
        /// only its view goes, and a pop makes only its view again; it is destroyed with its
        /// activity, or when no entry holds it any more.
        /// </summary>
        internal void Detach (Fragment fragment)
        {
            if (!added.Remove (fragment) && !kept.Remove (fragment))
                return;
            if (fragment.resumed)
                fragment.OnPause ();
            if (fragment.started)
                fragment.OnStop ();
            fragment.started = fragment.resumed = false;
            if (fragment.View != null) {
                fragment.OnDestroyView ();
                fragment.View.destroyed = true;
                fragment.View = null;
            }
            fragment.AfterDestroyView ();
            if (level >= 0 && fragment.backStackNesting > 0) {
                kept.Add (fragment);
                return;
            }
            fragment.OnDestroy ();
            fragment.FragmentManager = null;
            // Then it is detached, as on a device: its Activity (and Context) read null.
            fragment.Activity = null;
        }
    }

    public partial class Fragment
    {
        internal int ContainerId { get; set; }

        internal bool started, resumed;

        /// <summary>How many entries on the back stack added or took away the fragment (a device's FragmentManager counts them too).</summary>
        internal int backStackNesting;

        internal virtual void BeforeCreateView ()
        {
        }

        internal virtual void AfterCreateView ()
        {
        }

        internal virtual void AfterDestroyView ()
        {
        }
    }

    public partial class FragmentActivity
    {
        internal override void MoveFragments (int level, bool up)
        {
            supportFragmentManager?.MoveTo (level, up);
        }
    }

    /// <summary>Steps kept until the transaction runs (after Commit, or at once on CommitNow), in order.</summary>
    [Register ("androidx/fragment/app/FragmentTransaction", DoNotGenerateAcw = true)]
    public partial class FragmentTransaction : Java.Lang.Object
    {
        readonly FragmentManager manager;
        readonly List<Action<List<Action>>> steps = new List<Action<List<Action>>> ();
        bool addToBackStack;

        internal FragmentTransaction (FragmentManager manager)
        {
            this.manager = manager;
        }

        public virtual FragmentTransaction Add (Fragment fragment, string tag)
        {
            return Add (0, fragment, tag);
        }

        public virtual FragmentTransaction Add (int containerViewId, Fragment fragment, string tag = null)
        {
            steps.Add (undo => {
                manager.Attach (fragment, containerViewId, tag);
                fragment.backStackNesting += addToBackStack ? 1 : 0;
                undo.Add (() => { fragment.backStackNesting--; manager.Detach (fragment); });
            });
            return this;
        }

        public virtual FragmentTransaction Replace (int containerViewId, Fragment fragment, string tag = null)
        {
            steps.Add (undo => {
                foreach (var old in manager.added.FindAll (f => f.ContainerId == containerViewId && containerViewId != 0))
                    TakeAway (old, undo);
            });
            return Add (containerViewId, fragment, tag);
        }

        public virtual FragmentTransaction Remove (Fragment fragment)
        {
            steps.Add (undo => TakeAway (fragment, undo));
            return this;
        }

        /// <summary>Takes the fragment away (held by this entry when it goes on the back stack); a pop puts it back.</summary>
        void TakeAway (Fragment fragment, List<Action> undo)
        {
            var containerId = fragment.ContainerId;
            fragment.backStackNesting += addToBackStack ? 1 : 0;
            manager.Detach (fragment);
            undo.Add (() => { fragment.backStackNesting--; manager.Attach (fragment, containerId, fragment.Tag); });
        }

        public virtual FragmentTransaction AddToBackStack (string name)
        {
            addToBackStack = true;
            return this;
        }

        /// <summary>The transaction runs later, on the main looper; its back stack index (or -1 when not put there).</summary>
        public virtual int Commit ()
        {
            manager.Enqueue (Run);
            return addToBackStack ? manager.backStackIndex++ : -1;
        }

        void Run ()
        {
            var undo = new List<Action> ();
            foreach (var step in steps)
                step (undo);
            if (addToBackStack)
                manager.backStack.Push (undo);
        }

        /// <summary>Runs the transaction at once (those waiting stay waiting).</summary>
        public virtual void CommitNow ()
        {
            Run ();
        }
    }
}

namespace Android.Support.V4.App
{
    /// <summary>The support library's fragment: an AndroidX fragment under its old name.</summary>
    [Register ("android/support/v4/app/Fragment", DoNotGenerateAcw = true)]
    public partial class Fragment : AndroidX.Fragment.App.Fragment
    {
        public Fragment ()
        {
        }

        protected Fragment (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }
}

namespace Android.App
{
    public partial class Activity
    {
        /// <summary>Runs at once on the main looper's thread, else posts to the main looper.</summary>
        public void RunOnUiThread (Action action)
        {
            if (Android.OS.Looper.MyLooper () == Android.OS.Looper.MainLooper)
                action ();
            else
                new Android.OS.Handler (Android.OS.Looper.MainLooper).Post (action);
        }
    }
}

namespace Android.OS
{
    public sealed partial class Looper
    {
        static int mainThreadId = -1;

        /// <summary>Makes the calling thread the main thread (the host's loop calls it once).</summary>
        public static void PrepareMainLooper ()
        {
            mainThreadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
        }

        /// <summary>The main looper on the main thread, null on other threads.</summary>
        public static Looper MyLooper ()
        {
            return System.Threading.Thread.CurrentThread.ManagedThreadId == mainThreadId ? MainLooper : null;
        }
    }
}
