/*
 * Inflates the split payment overlay and makes its primary button close the hosting activity. When
 * the layout has a toolbar and the host is an AppCompatActivity, it installs that toolbar as the
 * action bar, with the split payment title and an up button. The button's handler goes through
 * Activity?., so a tap after detaching does nothing.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using CyleRa.Checkout.Service;

namespace CyleRa.Checkout.Droid.SplitPaymentView
{
  public class SplitPaymentOverlayFragment : BaseCheckoutModuleFragment
  {

    public override void OnCreate(Bundle savedInstanceState)
    {
      base.OnCreate(savedInstanceState);
    }

    public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
    {
      return inflater.Inflate(Resource.Layout.fragment_split_payment_overlay, container, false);
    }

    public override void OnViewCreated(View view, Bundle savedInstanceState)
    {
      Button primaryActionButton = view.FindViewById<Button>(Resource.Id.primaryActionButton);
      primaryActionButton.Click += delegate 
      {
        Activity?.Finish();
      };

      AndroidX.AppCompat.Widget.Toolbar toolbar = view.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);

      if (toolbar != null)
      {
        var appCompatActivity = Activity as AppCompatActivity;
        if (appCompatActivity != null)
        {
          // SetSupportActionBar must come first, because SupportActionBar is read back from it and
          // configured afterward.
          appCompatActivity.SetSupportActionBar(toolbar);
          appCompatActivity.SupportActionBar.Title = TeeTimeCheckoutFlowResource.SplitPaymentTitle;
          appCompatActivity.SupportActionBar.SetDisplayHomeAsUpEnabled(true);
          appCompatActivity.SupportActionBar.SetDisplayShowHomeEnabled(true);
          appCompatActivity.SupportActionBar.SetHomeButtonEnabled(true);
        }
      }
    }
  }
}
