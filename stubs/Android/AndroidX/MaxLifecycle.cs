// Stands in for AndroidX Fragment's FragmentTransaction.SetMaxLifecycle and AndroidX Lifecycle's
// Lifecycle.State, which the SmartPlay check-in screen (073) uses to pause itself under the screen
// it adds: while the transaction holds, the fragment goes no further than the given state; a pop
// of that transaction lifts the cap, and the fragment resumes with its manager.
using Android.Runtime;

namespace AndroidX.Lifecycle
{
    public abstract partial class Lifecycle
    {
        [Register ("androidx/lifecycle/Lifecycle$State", DoNotGenerateAcw = true)]
        public sealed class State : Java.Lang.Object
        {
            public static readonly State Created = new State (0);
            public static readonly State Started = new State (1);
            public static readonly State Resumed = new State (2);

            internal readonly int level;

            State (int level)
            {
                this.level = level;
            }
        }
    }
}

namespace AndroidX.Fragment.App
{
    public partial class Fragment
    {
        /// <summary>How far a transaction lets the fragment go: 1 started, 2 resumed.</summary>
        internal int maxLevel = 2;
    }

    public partial class FragmentTransaction
    {
        public virtual FragmentTransaction SetMaxLifecycle (Fragment fragment, AndroidX.Lifecycle.Lifecycle.State state)
        {
            steps.Add (undo => {
                var before = fragment.maxLevel;
                fragment.maxLevel = state.level;
                manager.Cap (fragment);
                undo.Add (() => { fragment.maxLevel = before; manager.Cap (fragment); });
            });
            return this;
        }
    }

    public partial class FragmentManager
    {
        /// <summary>Brings the fragment to as far as both its cap and this manager go.</summary>
        internal void Cap (Fragment fragment)
        {
            if (!added.Contains (fragment))
                return;
            if (fragment.resumed && fragment.maxLevel < 2) {
                fragment.resumed = false;
                fragment.OnPause ();
            } else if (!fragment.resumed && fragment.started && fragment.maxLevel >= 2 && level >= 2) {
                fragment.resumed = true;
                fragment.OnResume ();
            }
        }
    }
}
