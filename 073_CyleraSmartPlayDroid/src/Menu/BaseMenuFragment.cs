using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.RecyclerView.Widget;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Smart.Play.Droid.Base;
using Cylera.Smart.Play.Droid.Menu.Adapters;
using Cylera.Smart.Play.Model.Services.Orders;
using Cylera.Smart.Play.ViewModels.Menus;
using Cylera.Smart.Play.ViewModels.Menus.Data;
using Cylera.Smart.Play.ViewModels.Utils;

namespace Cylera.Smart.Play.Droid.Menu
{
    /// <summary>
    /// Base screen for a facility's menu: the menus and their categories in a grid, and the cart
    /// button that leads to checkout (through login when no one is signed in). Subclasses supply
    /// the services and the screens it opens.
    /// </summary>
    public abstract class BaseMenuFragment : BaseSmartPlayModuleFragment, IMenuViewManager
    {
        public abstract ISmartPlayOrderService ServiceProvider { get; }
        public abstract IAuthenticationService AuthenticationService { get; }
        public bool BackFromLogin { get; set; }

        protected MenuViewModel viewModel;
        protected MenuAdapter adapter;
        protected RecyclerView recyclerView;
        protected GridLayoutManager layoutManager;
        protected AndroidX.AppCompat.Widget.Toolbar toolbar;
        protected FrameLayout loading;
        protected CartView cartView;

        public abstract void LoadCategoryProducts(string menuId, string categoryId);
        public abstract void ShowCheckoutView();
        public abstract void ShowLoginView();
        public abstract void OnSessionExpired();

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            viewModel = new MenuViewModel(this, ServiceProvider, AuthenticationService);
            viewModel.Initialize();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_smart_play_menu, container, false);

            toolbar = view.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            var activity = Activity as AppCompatActivity;
            activity.SetSupportActionBar(toolbar);
            activity.SupportActionBar.Title = CommonText.MenuTitle;
            activity.SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            toolbar.NavigationClick += (sender, e) => Activity.OnBackPressed();

            recyclerView = view.FindViewById<RecyclerView>(Resource.Id.recyclerview);
            layoutManager = new GridLayoutManager(Activity.ApplicationContext, 2);
            recyclerView.SetLayoutManager(layoutManager);

            cartView = view.FindViewById<CartView>(Resource.Id.cart_badge);
            cartView.Click += (sender, e) => viewModel.ShowCheckout();

            loading = view.FindViewById<FrameLayout>(Resource.Id.container_loading);
            return view;
        }

        public override void OnStart()
        {
            viewModel.SubscribeEvents();
            base.OnStart();
        }

        /// <summary>
        /// Back from login the view model goes on to checkout; otherwise the menu is loaded.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();
            if (BackFromLogin)
            {
                Task.Run(viewModel.BackToLoginAction);
            }
            else
            {
                viewModel.Load();
            }
        }

        public override void OnStop()
        {
            viewModel.UnsubscribeEvents();
            base.OnStop();
        }

        public override void OnDestroy()
        {
            viewModel.Dispose();
            base.OnDestroy();
        }

        public virtual void OnResultMenu(List<MenuItem> menuItems)
        {
            adapter = new MenuAdapter(menuItems);
            recyclerView.SetAdapter(adapter);
        }

        public virtual void UpdateCartCount(int cartCount)
        {
            cartView.BadgeCount = cartCount;
        }

        public virtual void OnErrorMessage(string message)
        {
            ShowErrorAcknowledgeDialog(message);
        }
    }
}
