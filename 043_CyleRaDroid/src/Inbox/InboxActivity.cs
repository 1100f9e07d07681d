/*
 * Hosts the inbox screen. OnCreate sets the layout, finds the toolbar, sets the title and places
 * an InboxFragment in the fragment container. The launching intent's extras become the fragment's
 * arguments. That includes the default tab index that Show stores under "ActiveTabByDefaultKey".
 * Back presses pop the fragment back stack first and close the activity only once the stack is
 * empty.
 */
using Android;
using Android.App;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using Android.Content;
using Android.OS;
using System;
using Android.Content.PM;
using Android.Widget;
using CyleRa.Droid;
using CyleRa.Droid.Base;
using CyleRa.Droid.Inbox.Fragments;
using CyleRa.CoursePlay.Droid.Util;

namespace CyleRa.Droid.Inbox
{
    [Activity]
    public class InboxActivity : BaseActivity
    {
        public AndroidX.AppCompat.Widget.Toolbar Toolbar;

        public override int FragmentContainerId => CyleRa.Resource.Id.fragment_container;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(CyleRa.Resource.Layout.activity_inbox);
            // The toolbar is looked up before SetPrimaryStylesWithToolBar runs at the end of
            // OnCreate, which styles it.
            Toolbar = this.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(CyleRa.Resource.Id.toolbar);

            SetScreenTitle("Inbox");
            // After a recreate, such as a rotation, the fragment manager has already restored a
            // fragment into the container. It is replaced with a fresh one so a second fragment is
            // not stacked on top.
            if (SupportFragmentManager.FindFragmentById(FragmentContainerId) == null)
            {
                SupportFragmentManager.BeginTransaction()
                    .Add(FragmentContainerId, new InboxFragment { Arguments = Intent.Extras }).Commit();
            }
            else
            {
                SupportFragmentManager.BeginTransaction()
                    .Replace(FragmentContainerId, new InboxFragment { Arguments = Intent.Extras }).Commit();
            }

            CoursePlay.Droid.Util.ActivityUtil.SetPrimaryStylesWithToolBar(Toolbar, this);
        }

        public static void Show(Context context, int activeTabIndex)
        {
            Intent intent = new Intent(context, typeof(InboxActivity));
            // The receiving fragment reads this index from its arguments, because OnCreate hands
            // Intent.Extras over unchanged.
            intent.PutExtra("ActiveTabByDefaultKey", activeTabIndex);
            context.StartActivity(intent);
        }

        public override void OnBackPressed()
        {
            var fm = SupportFragmentManager;
            if (fm.BackStackEntryCount > 0)
            {
                fm.PopBackStack();
            }
            else
            {
                base.OnBackPressed();
            }
        }
    }
}
