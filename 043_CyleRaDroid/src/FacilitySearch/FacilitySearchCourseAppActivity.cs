/*
 * Hosts the facility search screen. It inflates a layout that holds a toolbar and a fragment
 * container, then titles the screen. It places a FacilitySearchCourseAppFragment that gets the
 * launching Intent's extras as its arguments. Show is the entry point other code calls to open it.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Util;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.Content;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.Droid.Base;

namespace CyleRa.Droid.FacilitySearch
{
    [Activity]
    public class FacilitySearchCourseAppActivity : BaseActivity
    {
        public Toolbar Toolbar;

        public override int FragmentContainerId => Resource.Id.activityFacilitySearchCourseApp_frameLayout;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_facility_search_courseapp);

            Toolbar = FindViewById<Toolbar>(Resource.Id.activityFacilitySearchCourseApp_Toolbar);

            SetScreenTitle("Facilities");

            // A new fragment is placed in the container only on a first create. After recreation
            // the one the system has restored there is kept.
            if (SupportFragmentManager.FindFragmentById(FragmentContainerId) == null)
            {
                SupportFragmentManager
                .BeginTransaction()
                .Add(FragmentContainerId, new FacilitySearchCourseAppFragment() { Arguments = Intent.Extras })
                .Commit();
            }
            else if (savedInstanceState == null)
            {
                SupportFragmentManager
                .BeginTransaction()
                .Replace(FragmentContainerId, new FacilitySearchCourseAppFragment() { Arguments = Intent.Extras })
                .Commit();
            }

            ActivityUtil.SetPrimaryStylesWithToolBar(Toolbar, this);
        }

        /// <summary>
        /// Starts this activity with an Intent that carries no extras, so the fragment's Arguments
        /// end up null.
        /// </summary>
        public static void Show(Context context)
        {
            Intent intent = new Intent(context, typeof(FacilitySearchCourseAppActivity));
            context.StartActivity(intent);
        }
    }
}
