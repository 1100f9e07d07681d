/*
 * Developer screen with a single button that toggles push notification alerts through a
 * QATogglesViewModel. The fragment passes itself to the view model as its IQATogglesViewManager,
 * and UpdateNotificationAlertToggle colours the button to show the current state.
 */
using Akavache;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Features.DeveloperMode;
using CyleRa.Compete.Util;
using CyleRa.Social.ViewModels.Utils;

namespace CyleRa.Compete.Droid.Features.Settings.DeveloperMode
{
    public class QATogglesFragment : BaseXFragment, IQATogglesViewManager
    {
        public Button PushAlertToggle { get; set; }
        public QATogglesViewModel ViewModel { get; set; }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater,
            ViewGroup container, Bundle savedInstanceState)
        {
            View rootView = inflater.Inflate(Resource.Layout.fragment_developermode_qa_toggles
                , container, false);

            PushAlertToggle = rootView.FindViewById<Button>(Resource.Id.PushAlertToggle);

            // A new view model is built and initialised each time the view is created, after the
            // button is found and before its click handler is attached.
            ViewModel = this.CreateViewModel();
            ViewModel.Initialize();

            PushAlertToggle.Click += (s, e) => ViewModel.TogglePushNotifcationAlerts();

            return rootView;
        }

        public virtual QATogglesViewModel CreateViewModel()
        {
            return new QATogglesViewModel(this);
        }

        public void UpdateNotificationAlertToggle(bool enabled)
        {
            // Marshalled to the UI thread so it can be called from any thread; green means
            // enabled, light gray disabled.
            ThreadingUtil.RunOnUiThread(this, () =>
            {
                this.PushAlertToggle.SetBackgroundColor(enabled ? Color.Green : Color.LightGray);
            });
        }
    }
}
