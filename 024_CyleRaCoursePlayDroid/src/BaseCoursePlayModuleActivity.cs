/*
 * Hosts course-play screens in one layout whose toolbar becomes the support action bar. OnCreate
 * inflates that layout through the overridable SetActivityLayout, which finds the toolbar and
 * turns on its up arrow. Pressing the arrow is routed to OnBackPressed. Fragments set the bar
 * title through the static SetScreenTitle.
 */
using Android.OS;
using Android.Views;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.CoursePlay.Service;

namespace CyleRa.CoursePlay.Droid
{
	public class BaseCoursePlayModuleActivity : AppCompatActivity
	{
		private Toolbar _toolbar;


		protected static int DefaultFragmentContainerId = Resource.Id.fragment_container;


		/// <summary>
		/// Does nothing when the fragment is detached, when it is hosted by another activity type,
		/// or when no action bar was set.
		/// </summary>
		public static void SetScreenTitle(AndroidX.Fragment.App.Fragment fragment, string title)
		{
			if (fragment.Activity is BaseCoursePlayModuleActivity cpma)
				if (cpma.SupportActionBar != null)
					cpma.SupportActionBar.Title = title;
		}


		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			SetActivityLayout();
		}


		protected virtual void SetActivityLayout()
		{
			SetContentView(Resource.Layout.activity_toolbar_fragment_host_course_play_module, Resource.Id.toolbar);
		}


		protected virtual void SetContentView(int layoutResID, int toolbarId)
		{
			SetContentView(layoutResID);

			_toolbar = FindViewById<Toolbar>(toolbarId);
			InitToolbar(_toolbar);

			_toolbar.SetPrimaryStylesWithToolBar(this);
		}


		private void InitToolbar(Toolbar toolbar)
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
			if (item.ItemId == global::Android.Resource.Id.Home)
			{
				var homePressed = OnMenuItemHomeSelected();
				if (homePressed)
					return true;
			}

			return base.OnOptionsItemSelected(item);
		}


		/// <summary>
		/// The up press is consumed only when a toolbar was found; otherwise OnOptionsItemSelected
		/// falls through to the base handler.
		/// </summary>
		protected virtual bool OnMenuItemHomeSelected()
		{
			var selectedHome = _toolbar != null;
			if (selectedHome)
				OnBackPressed();

			return selectedHome;
		}
	}
}
