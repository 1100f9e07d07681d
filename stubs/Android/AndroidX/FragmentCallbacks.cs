// Stands in for more of AndroidX.Fragment.App (Xamarin.AndroidX.Fragment): the fragment callbacks
// and lookups the tee-time screens use, the child fragment manager, popping the back stack and the
// transaction's animation variants (animations are not run). Only the members that the
// project's files call.
using System;
using Android.Content;
using Android.OS;
using Android.Views;

namespace AndroidX.Fragment.App
{
    public partial class Fragment
    {
        public FragmentManager ParentFragmentManager => FragmentManager;

        /// <summary>The fragment whose child manager holds this one, null for one the activity holds.</summary>
        public Fragment ParentFragment => FindParent (Activity?.SupportFragmentManager);

        Fragment FindParent (FragmentManager manager)
        {
            if (manager == null || fragmentManager == null)
                return null;
            foreach (var fragment in manager.Fragments) {
                if (fragment.childFragmentManager == fragmentManager)
                    return fragment;
                var found = FindParent (fragment.childFragmentManager);
                if (found != null)
                    return found;
            }
            return null;
        }

        public bool IsAdded => fragmentManager != null && fragmentManager.added.Contains (this);

        /// <summary>The stand-in's transactions have no Detach step, so no fragment is detached.</summary>
        public bool IsDetached => false;

        /// <summary>Removal runs whole when its transaction runs, so a fragment is never part way through it.</summary>
        public bool IsRemoving => false;

        public string GetText (int resId) => Resources.GetString (resId);

        public string GetString (int resId) => Resources.GetString (resId);

        public Context RequireContext () => Context ?? throw new Java.Lang.IllegalStateException ("Fragment not attached to a context.");

        public FragmentActivity RequireActivity () => Activity ?? throw new Java.Lang.IllegalStateException ("Fragment not attached to an activity.");

        public virtual void OnActivityCreated (Bundle savedInstanceState) { }

        public virtual void OnDetach () { }

        public virtual void OnCreateOptionsMenu (IMenu menu, MenuInflater inflater) { }

        public virtual void OnActivityResult (int requestCode, int resultCode, Intent data) { }
    }

    public partial class FragmentTransaction
    {
        public virtual FragmentTransaction SetCustomAnimations (int enter, int exit) => this;

        public virtual FragmentTransaction SetCustomAnimations (int enter, int exit, int popEnter, int popExit) => this;
    }
}
