/*
 * Course-app version of the shared menu screen. It supplies order and authentication services and
 * opens the product list, checkout and login screens. Login is started for result with
 * LOGIN_MANAGER_REQUEST_CODE. On OK, the returned guest email and phone are trimmed and passed to
 * the view model. Any other outcome, including results with other codes, calls SetGuestLogin with
 * no arguments. OnResultMenu shows menu results in a grid, with a new adapter and a SpanSizeLookup
 * tied to it, so each item's column span comes from the adapter.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Com.Nguyenhoanglam.Imagepicker.Widget;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.CoursePlay.Droid.Util;
using Cylera.Smart.Play.Droid.Menu.Adapters;
using Cylera.Smart.Play.Droid.Menu;
using Cylera.Smart.Play.Model.Services.Orders;
using Cylera.Smart.Play.ViewModels.Menus;
using Cylera.Smart.Play.ViewModels.Menus.Data;
using Smartplay.Droid;
using Android.Graphics;
using CyleRa.Business.Helpers;
using CyleRa.Model;

namespace CyleRa.Droid.SmartPlay
{
    public class MenuFragment : BaseMenuFragment, IMenuViewManager
    {
        const int LOGIN_MANAGER_REQUEST_CODE = 2106;

        public override ISmartPlayOrderService ServiceProvider
        {
            get => CyleRa.Business.Locator.Get<ISmartPlayOrderService>();
        }

        public override IAuthenticationService AuthenticationService
        {
            get => CyleRa.Business.Locator.Get<IAuthenticationService>();
        }


        public static MenuFragment NewInstance()
        {
            var fragment = new MenuFragment();
            return fragment;
        }

        public override void LoadCategoryProducts(string menuId, string categoryId)
        {
            ProductListActivity.ShowProductList(this.Context, menuId, categoryId);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            ActivityUtil.SetPrimaryStylesWithToolBar(toolbar, Activity);
        }

        public override void ShowCheckoutView()
        {
            CheckoutActivity.ShowCheckout(this.Context);
        }

        public override void ShowLoginView()
        {
            var intent = new Intent(this.Context, typeof(LoginActivity));
            // The login screen gets the guest-mode flag under this key. Its result is read back
            // under GuestEmailKey and GuestPhoneKey, so these key strings must match those of the
            // login screen.
            intent.PutExtra("GuestModeKey", CyleraUiConstant.IsGuestLoginEnabled);
            StartActivityForResult(intent, LOGIN_MANAGER_REQUEST_CODE);
        }

        public override void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            if (requestCode == LOGIN_MANAGER_REQUEST_CODE)
            {
                if (resultCode == (int)Android.App.Result.Ok)
                {
                    // A missing extra comes back as null; the ?. calls pass it on as null instead
                    // of throwing on Trim.
                    var email = data.GetStringExtra("GuestEmailKey");
                    var phone = data.GetStringExtra("GuestPhoneKey");

                    this.viewModel.SetGuestLogin(email?.Trim(), phone?.Trim());
                }
                else
                {
                    this.viewModel.SetGuestLogin();
                }
            }
            else
            {
                // Results with any other request code also reset the guest login before the base
                // class handles them.
                this.viewModel.SetGuestLogin();
                base.OnActivityResult(requestCode, resultCode, data);
            }
        }

        public override void OnSessionExpired()
        {
            // An expired session closes the whole host activity, not just this fragment.
            Activity.Finish();
        }

        public void OnResultMenu(List<MenuItem> menuItems)
        {
            this.adapter = new MenuAdapterCourseApp(menuItems);
            layoutManager.SetSpanSizeLookup(new SpanSizeLookup(this.adapter));
            // The first item decides the grid: one column for menu items, two otherwise. An empty
            // list or a null list gives two columns.
            int spanCount = menuItems?.Count > 0 && menuItems[0] is MenuItemMenu ? 1 : 2;
            // Spacing of 20 between grid cells, with the outer edges included.
            this.recyclerView.AddItemDecoration(new GridSpacingItemDecoration(spanCount, 20, true));
            this.recyclerView.SetAdapter(this.adapter);
            this.RefreshViewAdapterSafely(this.recyclerView);
        }

        public void IsBusy(object sender, bool isBusy)
        {
            // Returns early while the loading view is null, before it exists.
            if (loading == null)
                return;

            if (isBusy)
                loading.Visibility = ViewStates.Visible;
            else
                loading.Visibility = ViewStates.Gone;
        }
    }

    /// <summary>
    /// Passes span-size queries to the adapter it was built with. OnResultMenu creates a new one
    /// for each new adapter, so the lookup and the displayed adapter stay paired.
    /// </summary>
    class SpanSizeLookup : GridLayoutManager.SpanSizeLookup
    {
        private MenuAdapter _adapter;

        public SpanSizeLookup(MenuAdapter adapter) => _adapter = adapter;

        public override int GetSpanSize(int position)
        {
            return _adapter.SpanSize(position);
        }
    }
}
