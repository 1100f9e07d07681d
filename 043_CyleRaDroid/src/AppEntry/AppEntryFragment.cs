using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using CyleRa.Business.Services.AppEntryFlow.Models;

namespace CyleRa.Droid.AppEntry
{
    /// <summary>
    /// One intro page: its header, body and buttons. The primary button runs the screen's action,
    /// the secondary one goes on to the next page and skip leaves the intro.
    /// </summary>
    public class AppEntryFragment : Fragment
    {
        protected AppEntryScreen screen;

        public static AppEntryFragment NewInstance(AppEntryScreen screen)
        {
            return new AppEntryFragment { screen = screen };
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_app_entry, container, false);

            view.FindViewById<TextView>(Resource.Id.app_entry_header).Text = screen?.HeaderText;
            view.FindViewById<TextView>(Resource.Id.app_entry_body).Text = screen?.BodyText;

            var primaryButton = view.FindViewById<Button>(Resource.Id.app_entry_primary_button);
            SetButton(primaryButton, screen?.PrimaryButtonText);
            primaryButton.Click += (sender, e) => screen?.Click?.Invoke();

            var secondaryButton = view.FindViewById<Button>(Resource.Id.app_entry_secondary_button);
            SetButton(secondaryButton, screen?.SecondaryButtonText);
            secondaryButton.Click += (sender, e) => (Activity as AppEntryActivity)?.ShowNextScreen(screen);

            var skipButton = view.FindViewById<Button>(Resource.Id.app_entry_skip_button);
            skipButton.Visibility = screen?.ShowSkipButton == true ? ViewStates.Visible : ViewStates.Gone;
            skipButton.Click += (sender, e) => (Activity as AppEntryActivity)?.OnExit();

            return view;
        }

        private static void SetButton(Button button, string text)
        {
            button.Text = text;
            button.Visibility = string.IsNullOrWhiteSpace(text) ? ViewStates.Gone : ViewStates.Visible;
        }
    }
}
