using Android.Content;
using Android.OS;
using Android.Views;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.Model;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Smart.Play.Droid.Menu;
using Cylera.Smart.Play.Model.Services.Orders;

namespace CyleRa.Droid.SmartPlay
{
    /// <summary>
    /// The products of one menu category, with the course app's services, styling and routing to
    /// checkout and login.
    /// </summary>
    public class ProductListFragment : BaseProductListFragment
    {
        const int LOGIN_MANAGER_REQUEST_CODE = 2107;

        public override ISmartPlayOrderService ServiceProvider => CyleRa.Business.Locator.Get<ISmartPlayOrderService>();

        public override IAuthenticationService AuthenticationService => CyleRa.Business.Locator.Get<IAuthenticationService>();

        public static ProductListFragment NewInstance() => new ProductListFragment();

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            ActivityUtil.SetPrimaryStylesWithToolBar(toolbar, Activity);
        }

        public override void ShowCheckoutView()
        {
            CheckoutActivity.ShowCheckout(Context);
        }

        public override void ShowLoginView()
        {
            var intent = new Intent(Context, typeof(LoginActivity));
            intent.PutExtra("GuestModeKey", CyleraUiConstant.IsGuestLoginEnabled);
            StartActivityForResult(intent, LOGIN_MANAGER_REQUEST_CODE);
        }
    }
}
