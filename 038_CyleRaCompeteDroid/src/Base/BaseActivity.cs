using Android.OS;
using AndroidX.AppCompat.App;
using CyleRa.Compete.Droid.Util;

namespace CyleRa.Compete.Droid.Base
{
    /// <summary>
    /// The app's activities: each colours the status bar as it is created; subclasses pick the
    /// colour by overriding SetStatusBarColor.
    /// </summary>
    public abstract class BaseActivity : AppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetStatusBarColor();
        }

        /// <summary>
        /// Titles the layout's toolbar (the view with id toolbar); a layout without one is left as it is.
        /// </summary>
        protected void SetScreenTitle(string title)
        {
            var toolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            if (toolbar != null)
            {
                toolbar.Title = title;
            }
        }

        public virtual void SetStatusBarColor()
        {
            ActivityUtil.SetStatusBarColor(this, ColorUtil.GetColorFromResource(this, Resource.Color.colorPrimaryDark));
        }
    }
}
