/*
 * Opens a screen that shows SplitPaymentOverlayFragment in the window's content area and finishes
 * on one options item.
 */
using Android.App;
using Android.OS;
using Android.Views;
using AndroidX.AppCompat.App;

namespace CyleRa.Checkout.Droid.SplitPaymentView
{
  [Activity]
  public class SplitPaymentOverlayActivity : AppCompatActivity
  {
    public static int FragmentContainerId = 16908290; // android.R.id.content

    protected override void OnCreate(Bundle savedInstanceState)
    {
      base.OnCreate(savedInstanceState);
      var fragment = new SplitPaymentOverlayFragment();
      SetFragment(fragment);
    }

    protected void SetFragment(AndroidX.Fragment.App.Fragment fragment)
    {
      var id = FragmentContainerId;
      // After recreation Android has already restored the earlier fragment into the container, so
      // the new one from OnCreate is not added a second time.
      if (SupportFragmentManager.FindFragmentById(id) == null)
      {
        SupportFragmentManager.BeginTransaction().Add(id, fragment).Commit();
      }
    }

    public override bool OnOptionsItemSelected(IMenuItem item)
    {
      if (item.ItemId == 16908332)
      {
        Finish();
      }
      return base.OnOptionsItemSelected(item);
    }
  }
}
