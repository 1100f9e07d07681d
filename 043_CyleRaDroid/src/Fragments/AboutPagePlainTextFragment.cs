/*
 * Shows a static page of plain text with a title. The title and body travel in the fragment's
 * argument bundle. OnCreateView inflates the layout and fills the body view. When the layout has a
 * toolbar, OnCreateView also makes it the host activity's support action bar, with the title and a
 * back arrow, treating the host activity as an AppCompatActivity.
 */
using Android.Content;
using Android.Util;
using Android.Graphics.Drawables;
using CyleRa.Droid.Base;
using CyleRa.CoursePlay.Droid.Util;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.AppCompat.App;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace CyleRa.Droid.Fragments
{
    public class AboutPagePlainTextFragment : BaseFragment
    {
        public TextView Title { get; protected set; }
        public TextView Body { get; protected set; }

        /// <summary>
        /// Parameterless constructor the system uses when it recreates the fragment; the text then
        /// comes from the saved arguments.
        /// </summary>
        public AboutPagePlainTextFragment()
        {
        }

        /// <summary>
        /// Title and body are stored in the arguments, so they are available again when the
        /// system recreates the fragment.
        /// </summary>
        public AboutPagePlainTextFragment(string title, string body)
        {
            var args = new Android.OS.Bundle();
            args.PutString("title", title);
            args.PutString("body", body);
            Arguments = args;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            var rootView = inflater.Inflate(Resource.Layout.about_page_plain_text, container, false);
            Body = rootView.FindViewById<TextView>(Resource.Id.body);
            // With no arguments bundle, the null-conditional call yields null and the body is
            // given null text.
            Body.Text = Arguments?.GetString("body");

            var toolbar = rootView.FindViewById<Toolbar>(Resource.Id.toolbar);
            if (toolbar != null)
            {
                var compatActivity = Activity as AppCompatActivity;
                compatActivity.SetSupportActionBar(toolbar);
                compatActivity.SupportActionBar.Title = Arguments?.GetString("title");
                compatActivity.SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                compatActivity.SupportActionBar.SetDisplayShowHomeEnabled(true);
                compatActivity.SupportActionBar.SetHomeButtonEnabled(true);
                // The toolbar's navigation arrow hands off to the activity's back handling rather
                // than removing the fragment itself.
                toolbar.NavigationClick += (sender, e) => { compatActivity.OnBackPressed(); };
                ActivityUtil.SetPrimaryStylesWithToolBar(toolbar, compatActivity);
            }

            return rootView;
        }
    }
}
