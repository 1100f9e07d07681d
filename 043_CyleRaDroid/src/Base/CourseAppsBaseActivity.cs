/*
 * Base activity that locks the screen to portrait and turns a toolbar found in the layout into the
 * support action bar with an up button. The up button is routed to the back-press dispatcher.
 * SetFragment adds a first fragment only when the container is empty, so recreating the activity
 * does not stack a copy over the fragment the manager restores. Subclasses choose the container by
 * overriding FragmentContainerId.
 */
using System;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using AndroidX.Fragment.App;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace CyleRa.Droid.Base
{
    public class CourseAppsBaseActivity : AppCompatActivity
    {
        private Toolbar Toolbar;

        /// <summary>
        /// Static variant lets a fragment set the title. It does nothing when the host is not this
        /// activity type or has no action bar.
        /// </summary>
        public static void SetScreenTitle(Fragment fragment, string title)
        {
            if (fragment.Activity is CourseAppsBaseActivity activity)
            {
                var actionBar = activity.SupportActionBar;
                if (actionBar != null)
                    actionBar.Title = title;
            }
        }

        public virtual void SetScreenTitle(string title)
        {
            var actionBar = SupportActionBar;
            if (actionBar != null)
                actionBar.Title = title;
        }

        public virtual int FragmentContainerId => Android.Resource.Id.Content;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            RequestedOrientation = ScreenOrientation.Portrait;
            base.OnCreate(savedInstanceState);
        }

        /// <summary>
        /// The producer is invoked only when a fragment is needed, so no instance is built while
        /// one already occupies the container.
        /// </summary>
        protected void SetFragment(Func<Fragment> fragmentProducer)
        {
            int containerId = FragmentContainerId;
            if (SupportFragmentManager.FindFragmentById(containerId) == null)
            {
                SupportFragmentManager.BeginTransaction()
                    .Add(containerId, fragmentProducer.Invoke())
                    .Commit();
            }
        }

        public override void SetContentView(int layoutResID)
        {
            base.SetContentView(layoutResID);
            // Only a layout with a toolbar view of this id gets the action bar setup. Without one,
            // the Home handler below reports the item as unhandled.
            Toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            if (Toolbar != null)
                InitToolbar(Toolbar);
        }

        protected void InitToolbar(Toolbar toolbar)
        {
            if (toolbar != null)
            {
                SetSupportActionBar(toolbar);
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                SupportActionBar.SetDisplayShowHomeEnabled(true);
                SupportActionBar.SetHomeButtonEnabled(true);
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                bool wasHandeled = OnMenuItemHomeSelected();
                if (wasHandeled)
                    return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Returns true only when a toolbar was found, and then Home acts as Back. A false result
        /// lets base OnOptionsItemSelected process the item.
        /// </summary>
        protected virtual bool OnMenuItemHomeSelected()
        {
            bool isToolbarAvailable = Toolbar != null;
            if (isToolbarAvailable)
                OnBackPressedDispatcher.OnBackPressed();
            return isToolbarAvailable;
        }
    }
}
