using System.Collections.Generic;
using Android;
using Android.App;
using Android.Content.PM;
using Android.OS;
using AndroidX.Core.App;
using AndroidX.ViewPager.Widget;
using CyleRa.Business.Features;
using CyleRa.Business.Services.AppEntryFlow.Models;
using CyleRa.Business.Services.AppEntryFlow.ViewManagers;
using CyleRa.Business.Services.AppEntryFlow.ViewModels;
using CyleRa.Droid.Base;
using CyleRa.Droid.Setup;

namespace CyleRa.Droid.AppEntry
{
    /// <summary>
    /// The intro shown on first start: a pager of intro pages; leaving it opens the main screen.
    /// </summary>
    [Activity(NoHistory = true, ScreenOrientation = ScreenOrientation.Portrait)]
    public class AppEntryActivity : BaseActivity, IAppEntryDisplayViewManager
    {
        private const int LocationPermissionRequestCode = 1001;

        protected AppEntryDisplayViewModel viewModel;
        protected ViewPager viewPager;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_app_entry);
            viewPager = FindViewById<ViewPager>(Resource.Id.app_entry_pager);

            viewModel = new AppEntryDisplayViewModel(this);
            viewModel.InitializeAppEntry();
        }

        public void ShowNextScreen(AppEntryScreen screen)
        {
            viewModel.GoToNextScreen(viewModel.IndexOfScreen(screen));
        }

        public void OnInitialized()
        {
        }

        public void OnScreensLoaded(IList<AppEntryScreen> screens)
        {
            viewPager.Adapter = new AppEntryPagerAdapter(SupportFragmentManager, screens);
            viewPager.CurrentItem = 0;
        }

        public void OnGotoScreen(AppEntryScreen screen)
        {
            viewPager.CurrentItem = viewModel.IndexOfScreen(screen);
        }

        public void OnExit()
        {
            MainActivity.Show(this);
            Finish();
        }

        public void OpenLocation()
        {
            ActivityCompat.RequestPermissions(this, new[] { Manifest.Permission.AccessFineLocation }, LocationPermissionRequestCode);
        }

        public void OpenNotification()
        {
            viewModel.GoToNextScreen(viewPager.CurrentItem);
        }

        public void OpenPrivacy()
        {
            GnFeatureType.SolviTroPrefCenter.ShowFeature(this);
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            if (requestCode == LocationPermissionRequestCode)
            {
                viewModel.GoToNextScreen(viewPager.CurrentItem);
            }
        }
    }
}
