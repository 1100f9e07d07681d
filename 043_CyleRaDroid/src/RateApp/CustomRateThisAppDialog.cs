/*
 * Shows a rate-the-app prompt whose two buttons run the caller's optional actions and then dismiss
 * it. Its thumb image starts hidden. After a 400 ms delay on a worker task, the image fades in
 * through a cascade animation run on the UI thread.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using CyleRa.Model;
using Cylera.Mobile.Services.Common.Droid.Util;
using System;
using System.Threading.Tasks;

namespace CyleRa.Droid.RateApp
{
    public class CustomRateThisAppDialog : DialogFragment
    {
        public Action OnClickBtnSure { get; set; }
        public Action OnClickBtnNotNow { get; set; }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // With Cancelable false, back presses and outside taps do not close the prompt, so it
            // ends only through one of its buttons.
            Cancelable = false;
            // Dropping the title bar leaves the inflated layout as the dialog's whole content.
            Dialog.RequestWindowFeature((int)WindowFeatures.NoTitle);
            View view = inflater.Inflate(Resource.Layout.layout_rate_appV3, container, false);

            var notNowButton = view.FindViewById<Button>(Resource.Id.buttonNotNow);
            var sureButton = view.FindViewById<Button>(Resource.Id.buttonSure);
            var tvRateApp = view.FindViewById<TextView>(Resource.Id.textViewSure);
            tvRateApp.Text = "Love " + CyleraUiConstant.BrandName + "?";
            var rateImg = view.FindViewById<ImageView>(Resource.Id.imageThumb);

            // Hidden until the delayed animation below makes it visible.
            rateImg.Alpha = 0;


            notNowButton.Click += (sender, e) =>
            {
                OnClickBtnNotNow?.Invoke();
                Dismiss();
            };
            sureButton.Click += (sender, e) =>
            {


            OnClickBtnSure?.Invoke();
                Dismiss();
            };
            Task.Run(async () => {
                await Task.Delay(400);
                FragmentActivity activity = Activity;
                activity.RunActionOnUiThread(() =>
                {
                    var animation = Android.Views.Animations.AnimationUtils.LoadAnimation(Context, Resource.Animation.anim_cascade_in);
                    animation.Duration = 400;
                    // Alpha goes back to 1 just before the animation starts, so the image becomes
                    // visible as it animates in.
                    rateImg.Alpha = 1;
                    rateImg.StartAnimation(animation);
                });
            });


            return view;
        }
    }
}
