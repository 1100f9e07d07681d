/*
 * Base screen for browsing a menu's products. It has a vertical product list, a horizontal strip
 * of categories, a cart badge and a sliding panel for choosing a quantity before adding a product
 * to the cart. OnCreate builds a ProductViewModel and passes it this fragment. The public update
 * methods, such as OnResultProducts, SelectItem and UpdateProductSelected, are the entry points
 * for pushing data into the views. Quantity changes are staged in cachedQuantity and written to
 * the selected product only when the action button is pressed. Subclasses supply the order and
 * authentication services and the checkout and login screens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Animation;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Smart.Play.Droid.Base;
using Cylera.Smart.Play.Droid.Menu.Adapters;
using Cylera.Smart.Play.Model.DataContracts;
using Cylera.Smart.Play.Model.Services.Orders;
using Cylera.Smart.Play.ViewModels.Menus.Data;
using Cylera.Smart.Play.ViewModels.Products;
using Cylera.Smart.Play.ViewModels.Products.Data;
using Cylera.Smart.Play.ViewModels.Utils;

namespace Cylera.Smart.Play.Droid.Menu
{
    public abstract class BaseProductListFragment : BaseSmartPlayModuleFragment, IProductsViewManager
    {
        /// <summary>
        /// Both ids are read from the fragment arguments in OnCreate; CategoryId is also replaced
        /// whenever UpdateProductList is given a group id.
        /// </summary>
        public virtual string MenuId { get; protected set; }
        public string CategoryId { get; protected set; }
        
        public abstract ISmartPlayOrderService ServiceProvider { get; }
        public abstract IAuthenticationService AuthenticationService { get; }
        /// <summary>
        /// Created in SetupViewModel; disposed in Dismiss and in OnDestroy.
        /// </summary>
        protected ProductViewModel viewModel;

        protected RecyclerView recyclerViewProduct;
        protected LinearLayoutManager layoutManagerProduct;
        
        protected RecyclerView recyclerViewGroup;
        protected LinearLayoutManager layoutManagerGroup;
        
        protected AndroidX.AppCompat.Widget.Toolbar toolbar;
        
        protected LinearLayout parentContainer;
        protected TextView parentNameSelected;
        protected FrameLayout loading;

        // Menu
        protected ViewAnimator containerActionCart;
        /// <summary>
        /// Looked up from the current view on each access and null before the view exists; the
        /// panel methods use the field above, which SetupLayoutCartAction sets.
        /// </summary>
        protected ViewAnimator ContainerActionCart => View?.FindViewById<ViewAnimator>(Resource.Id.cart_view_animator);

        protected TextView quantity, productName,productPrice, btnAction, btnCheckout;
        protected ImageView btnPlus, btnMinus;
        protected View btnClose;
        
        /// <summary>
        /// The product shown in the quantity panel. SelectItem sets it and UpdateProductSelected
        /// clears it, after which the plus, minus and action buttons do nothing until another
        /// product is picked.
        /// </summary>
        protected ProductItem productItemSelected;
        // cart menu
        protected CartView cartView;

        /// <summary>
        /// Quantity staged in the panel, kept between 0 and 20 by the plus and minus buttons.
        /// </summary>
        protected int cachedQuantity;
        
        /// <summary>
        /// Overwritten by each UpdateCategoryList call.
        /// </summary>
        protected int categorySelectedPosition = 1;
        
        public abstract void ShowCheckoutView();
        public abstract void ShowLoginView();
        /// <summary>
        /// Checked on every OnResume; nothing in this class resets it.
        /// </summary>
        public bool BackFromLogin { get; set; }

        /// <summary>
        /// True only when the view model exists and its vendor service has an active facility.
        /// </summary>
        protected bool IsFacilityActivated => viewModel?.VendorService.ActiveFacility != null;
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            if (Arguments != null)
            {
                MenuId = Arguments.GetString("MenuId");
                CategoryId = Arguments.GetString("CategoryId");
            }

            // The view model is built before the saved-state check because IsFacilityActivated
            // reads it; without it that check would always close the activity.
            SetupViewModel();

            // If the Bundle is not null it means that the app has been destroyed and we received a save state
            if (savedInstanceState != null)
            {
                // If the facility was not activated we close the activity
                if (!IsFacilityActivated)
                {
                    Activity.Finish();
                }
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_product_list, container, false);

            SetupView(view);

            return view;
        }

        protected virtual void SetupViewModel()
        {
            viewModel = new ProductViewModel(this, ServiceProvider, AuthenticationService);
            viewModel.Initialize();
        }
        
        /// <summary>
        /// Called from OnCreateView. The cart panel, badge and parent breadcrumb are wired here, so
        /// the methods that touch them need the view to exist.
        /// </summary>
        protected virtual void SetupView(View view)
        {
            SetupToolbar(view);

            SetupRecyclerview(view);

            SetupLayoutCartAction(view);
            
            cartView = view.FindViewById<CartView>(Resource.Id.cart_badge);
            cartView.Click += CartViewActionClick;
            parentContainer = view.FindViewById<LinearLayout>(Resource.Id.parent_container);
            parentNameSelected =  view.FindViewById<TextView>(Resource.Id.parent_selected);
            // Tapping the parent breadcrumb asks the view model to select a product group for the
            // current menu and category.
            parentContainer.Click += (e, l) =>
            {
                viewModel.SelectProductGroup(MenuId, CategoryId);
            };

            loading = view.FindViewById<FrameLayout>(Resource.Id.container_loading);
        }

        /// <summary>
        /// With items in the cart, this closes the quantity panel and opens checkout. With an empty
        /// cart it shows an acknowledge dialog instead, with dialog code 0.
        /// </summary>
        protected virtual void CartViewActionClick(object sender, EventArgs e)
        {
            if (ServiceProvider.CartService.CartCount > 0)
            {
                HideAddProductModal();
                viewModel.ShowCheckout();
            }
            else
            {
                ShowActionDialog(
                    title: CommonText.ErrorPopupCartEmptyTitle,
                    message: CommonText.ErrorPopupCartEmptyMessage,
                    positiveAction: CommonText.AcknowledgeDialogAction,
                    dialogCode: 0);
            }
        }

        /// <summary>
        /// Finds the quantity panel's views and routes their clicks to the staging methods; of
        /// these buttons, only the action button writes to the cart.
        /// </summary>
        protected virtual void SetupLayoutCartAction(View view)
        {
            containerActionCart = view.FindViewById<ViewAnimator>(Resource.Id.cart_view_animator);
            productName = view.FindViewById<TextView>(Resource.Id.name);
            quantity = view.FindViewById<TextView>(Resource.Id.quantity);
            btnClose = view.FindViewById(Resource.Id.close);
            btnPlus = view.FindViewById<ImageView>(Resource.Id.add);
            btnMinus = view.FindViewById<ImageView>(Resource.Id.remove);
            btnAction = view.FindViewById<TextView>(Resource.Id.action_button);
            productPrice = view.FindViewById<TextView>(Resource.Id.price);
            btnCheckout = view.FindViewById<TextView>(Resource.Id.checkout_button);
            
            btnClose.Click += (e, l) =>
            {
                HideAddProductModal();
            };
            btnPlus.Click += (e, l) =>
            {
                AddProductQuantity();
            };
            btnMinus.Click += (e, l) =>
            {
                ReduceProductQuantity();
            };
            btnAction.Click += (e, l) =>
            {
                CartAction();
            };
            
            btnCheckout.Click += (e, l) =>
            {
                HideAddProductModal();
                viewModel.ShowCheckout();

            };
        }
        
        /// <summary>
        /// Products scroll vertically and categories horizontally, each with the default item
        /// animator; the adapters are set later by UpdateProductList and UpdateCategoryList.
        /// </summary>
        protected virtual void SetupRecyclerview(View view)
        {
            // Product list
            recyclerViewProduct = view.FindViewById<RecyclerView>(Resource.Id.recyclerview);
            layoutManagerProduct = new LinearLayoutManager(Activity.ApplicationContext, LinearLayoutManager.Vertical, false);
            recyclerViewProduct.SetLayoutManager(layoutManagerProduct);
            recyclerViewProduct.SetItemAnimator(new DefaultItemAnimator());
            
            // Product group list
            recyclerViewGroup = view.FindViewById<RecyclerView>(Resource.Id.recyclerviewGroup);
            layoutManagerGroup = new LinearLayoutManager(Activity.ApplicationContext, LinearLayoutManager.Horizontal, false);
            recyclerViewGroup.SetLayoutManager(layoutManagerGroup);
            recyclerViewGroup.SetItemAnimator(new DefaultItemAnimator());
        }

        protected virtual void SetupToolbar(View view)
        {
            // The hosting activity must be an AppCompatActivity, since the cast result is used
            // without a check; the toolbar's up button routes to OnClose.
            toolbar = view.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            var actionBar = Activity as AppCompatActivity;
            actionBar.SetSupportActionBar(toolbar);
            actionBar.SupportActionBar.Title = CommonText.MenuTitle;
            actionBar.SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            actionBar.SupportActionBar.SetHomeButtonEnabled(true);
            toolbar.NavigationClick += (sender, e) => OnClose();
        }

        /// <summary>
        /// Runs on the main thread: it disposes the view model first and then triggers the
        /// activity's back press.
        /// </summary>
        protected virtual void OnClose()
        {
            InvokeActionOnMainThread(() =>
            {
                Dismiss(); 
                var appCompatActivity = Activity as AppCompatActivity;
                appCompatActivity.OnBackPressed();
            });
        }

        
        
        protected virtual void Dismiss()
        {
            viewModel.Dispose();
        }
        
        /// <summary>
        /// Raises the staged quantity by one, up to 20. At 19 it becomes 20; at 20 an error dialog
        /// is shown and the value stays. Nothing happens when no product is selected.
        /// </summary>
        protected virtual void AddProductQuantity()
        {
            if(productItemSelected != null){
                if (cachedQuantity < 20)
                {
                    cachedQuantity++;
                    UpdateProductQuantityView(cachedQuantity);
                }
                else
                {
                    ShowErrorAcknowledgeDialog("Max quantity is reached", 0);
                }
            }
        }

        /// <summary>
        /// Lowers the staged quantity by one, stopping at 0; the cart is not touched.
        /// </summary>
        protected virtual void ReduceProductQuantity()
        {
            if (productItemSelected != null && cachedQuantity > 0)
            {
                cachedQuantity--;
                UpdateProductQuantityView(cachedQuantity);
            }
        }


        /// <summary>
        /// Commits the staged quantity to the selected product and asks it to apply that quantity
        /// to the cart; the panel itself is left unchanged here.
        /// </summary>
        protected virtual void CartAction()
        {
            if (productItemSelected != null)
            {
                productItemSelected.Quantity = cachedQuantity;
                productItemSelected.ModifyQuantityOnCart();
            }
        }
        /// <summary>
        /// Sets the action button from the staged count and the product's committed quantity. For a
        /// product in the cart, 0 gives a red remove button, a different count a primary modify
        /// button, and the same count a grey one. For a product not in the cart, 0 gives a grey add
        /// button and more gives a primary one. Example: a product in the cart with 2, stepped to
        /// 3, shows primary modify; stepped back to 2, it shows grey. A selected product is
        /// required.
        /// </summary>
        public void UpdateProductQuantityView(int cant)
        {
            quantity.Text = cant.ToString();
            if (ServiceProvider.CartService.ProductExistsOnCart(productItemSelected.Id))
            {
                int itemQuatity = productItemSelected.Quantity;
                if (cant == 0)
                {
                    btnAction.Text = CommonText.RemoveCartButton;
                    btnAction.SetBackgroundResource(Resource.Drawable.sh_red_button_effect);
                }
                else if(itemQuatity != cant)
                {
                    btnAction.Text = CommonText.ModifyCartButton;
                    btnAction.SetBackgroundResource(Resource.Drawable.sh_primary_button_effect);
                }
                else if(itemQuatity == cant)
                {
                    btnAction.Text = CommonText.ModifyCartButton;
                    btnAction.SetBackgroundResource(Resource.Drawable.sh_grey_button_effect);
                }
            }
            else
            {
                if (cant == 0)
                {
                    btnAction.Text = CommonText.AddCartButton;
                    btnAction.SetBackgroundResource(Resource.Drawable.sh_grey_button_effect);
                }
                else
                {
                    btnAction.Text = CommonText.AddCartButton;
                    btnAction.SetBackgroundResource(Resource.Drawable.sh_primary_button_effect);
                }
            }
        }
        /// <summary>
        /// Finds the product by id in the current product adapter, fills the panel with its name
        /// and unit price, and opens the panel. A product already in the cart keeps its quantity
        /// and shows a grey modify button. Otherwise its quantity is reset to 1 with a primary add
        /// button. The staged quantity starts from that value.
        /// </summary>
        public virtual void SelectItem(string productId)
        {
            var adapter = recyclerViewProduct.GetAdapter() as ProductAdapter;
            foreach (BaseProductItem model in adapter.Items)
            {
                if (model.Id == productId)
                {
                    productItemSelected = model as ProductItem;
                    break;
                }
            }
            
            productName.Text = productItemSelected.Name;
            // A price of 4.5 is shown as 4.5 ea.
            productPrice.Text = string.Format("{0} ea", productItemSelected.Price);
            if (ServiceProvider.CartService.ProductExistsOnCart(productId))
            {
                btnAction.Text = CommonText.ModifyCartButton;
                btnAction.SetBackgroundResource(Resource.Drawable.sh_grey_button_effect);
            }
            else
            {
                btnAction.Text = CommonText.AddCartButton;
                btnAction.SetBackgroundResource(Resource.Drawable.sh_primary_button_effect);
                productItemSelected.Quantity = 1;
            }

            quantity.Text = productItemSelected.Quantity.ToString();
            cachedQuantity = productItemSelected.Quantity;
            ShowCartAddProductModal();
        }

        /// <summary>
        /// Shows the loading overlay while busy and removes it from the layout otherwise.
        /// </summary>
        public void IsBusy(object sender, bool isBusy)
        {
            if (isBusy)
            {
                loading.Visibility = ViewStates.Visible;
            }
            else
            {
                loading.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Closes the quantity panel before swapping in new product and category adapters, then
        /// refreshes the badge, which reads 0 when no count is passed.
        /// </summary>
        public void OnResultProducts(IList<BaseExtendedMenuItem> productItems, IList<MenuItemGroup> groupItems,  int categorySelectedPosition, int cartCount = 0)
        {
            HideAddProductModal();
            UpdateProductList(productItems);
            UpdateCategoryList(groupItems, categorySelectedPosition);
            UpdateCartCount(cartCount);
        }

        /// <summary>
        /// Hiding to Gone makes the next ShowCartAddProductModal treat the panel as newly opened
        /// and reset it to its first child.
        /// </summary>
        protected virtual void HideAddProductModal()
        {
            containerActionCart.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Also records the group as CategoryId and marks it in the category strip. It shows the
        /// parent's name in upper case, or hides the breadcrumb when no parent name is given.
        /// </summary>
        public void UpdateProductList(IList<BaseExtendedMenuItem> productList,
            string groupId, string parentName = null)
        {
            CategoryId = groupId;
            UpdateProductList(productList);
            UpdateSelectedCategory(groupId);
            if (parentName != null)
            {
                parentContainer.Visibility = ViewStates.Visible;
                parentNameSelected.Text = parentName.ToUpper();
            }
            else
            {
                parentContainer.Visibility = ViewStates.Gone;
            }
        }

        public void UpdateCartCount(int count)
        {
            cartView.BadgeCount = count; 
        }

        /// <summary>
        /// Stores the quantity the cart now holds for the selected product, redraws that product's
        /// row and then clears the selection. The row index is found before the selection is
        /// cleared, and the redraw is posted to the main thread with that index.
        /// </summary>
        public void UpdateProductSelected(int quantity)
        {
            productItemSelected.Quantity = quantity;
            this.quantity.Text = quantity.ToString();
            var adapter = recyclerViewProduct.GetAdapter() as ProductAdapter;
            int position = -1;
            for (int i = 0; i < adapter.Items.Count; i++)
            {
                if (adapter.Items[i].Id == productItemSelected.Id)
                {
                    position = i;
                    break;
                }
            }
            if (position != -1)
            {
                InvokeActionOnMainThread(() =>
                {
                    recyclerViewProduct.GetAdapter().NotifyItemChanged(position);
 
                });
            }
            productItemSelected = null;
            // Example: removing the last product from the cart (quantity 0, cart count 0) closes
            // the panel; removing one product of several keeps the panel open and slides it to its
            // next child.
            if (quantity == 0 && ServiceProvider.CartService.CartCount == 0)
            {
                HideAddProductModal();
            }
            else
            {
                containerActionCart.SetInAnimation(Context, Resource.Animation.slide_in_right);
                containerActionCart.SetOutAnimation(Context, Resource.Animation.slide_out_left);
                containerActionCart.ShowNext();
            }
        }

        
        /// <summary>
        /// Opening from hidden shows the first child with no animation. If the panel is already
        /// visible and showing child 1, it slides back to child 0. Any other state leaves the panel
        /// as it is.
        /// </summary>
        protected virtual void ShowCartAddProductModal()
        {
            var visibily = containerActionCart.Visibility == ViewStates.Gone;
            containerActionCart.Visibility = ViewStates.Visible;
            if (visibily)
            {
                {
                    containerActionCart.InAnimation = null;
                    containerActionCart.OutAnimation = null;
                    containerActionCart.DisplayedChild = 0;
                    
                }
            }
            else
            {
                var nextChild = containerActionCart.IndexOfChild(containerActionCart.CurrentView);
            
                if (nextChild == 1)
                {
                    containerActionCart.SetInAnimation(Context, Android.Resource.Animation.SlideInLeft);
                    containerActionCart.SetOutAnimation(Context, Android.Resource.Animation.SlideOutRight);
                    containerActionCart.ShowPrevious();
                }
            }
        }
        /// <summary>
        /// Replaces the category adapter and stores the selected position. Only on the first call
        /// does it scroll the strip to that position, on the main thread.
        /// </summary>
        protected virtual void UpdateCategoryList(IList<MenuItemGroup> groupItems, int categorySelectedPosition)
        {
            recyclerViewGroup.SetAdapter(new ProductGroupAdapter(groupItems));
            RefreshViewAdapterSafely(recyclerViewGroup);
            this.categorySelectedPosition = categorySelectedPosition;

            if (firtsTime)
            {
                firtsTime = false;
                InvokeActionOnMainThread(() => recyclerViewGroup.SmoothScrollToPosition(categorySelectedPosition));
            }
		}
        
        protected virtual void UpdateProductList(IList<BaseExtendedMenuItem> productItems)
        {
            // The list holds no row for the menu ad, so only the products are shown.
            recyclerViewProduct.SetAdapter(new ProductAdapter(productItems?.OfType<BaseProductItem>().ToList()));
            RefreshViewAdapterSafely(recyclerViewProduct);
        }
        /// <summary>
        /// One pass clears the selected flag on the previously selected category and sets it on the
        /// category with the given id, stopping once both are found. Both rows are then redrawn and
        /// the panel is closed on the main thread.
        /// </summary>
        protected virtual void UpdateSelectedCategory(string idCategory)
        {
            int posOld = -1;
            int posNew = -1;
            var adapter = recyclerViewGroup.GetAdapter() as ProductGroupAdapter;
            var items = adapter.Items;
            for (int i = 0; i < items.Count; i++)
            {
                if (items[i].Selected)
                {
                    items[i].Selected = false;
                    posOld = i;
                }

                if (items[i].Id == idCategory)
                {
                    items[i].Selected = true;
                    posNew = i;
                }
                
                if(posOld != -1 && posNew != -1)
                    break;
            }
            InvokeActionOnMainThread(() =>
            {
                recyclerViewGroup.GetAdapter().NotifyItemChanged(posOld);
                recyclerViewGroup.GetAdapter().NotifyItemChanged(posNew);
                HideAddProductModal();
            });
            
        }

        /// <summary>
        /// Pairs with OnStop, which unsubscribes the same events.
        /// </summary>
        public override void OnStart()
        {
            viewModel?.SubscribeEvents();
            base.OnStart();
        }

        /// <summary>
        /// Back from login the view model goes on to checkout; otherwise the category's products
        /// are loaded.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();
            if (BackFromLogin)
            {
                // Runs on a thread-pool task, so the resume itself does not wait for it.
                System.Threading.Tasks.Task.Run(viewModel.BackToLoginAction);
            }
            else
            {
                viewModel.Load(MenuId, CategoryId);
            }
        }

        public override void OnStop()
        {
            viewModel?.UnsubscribeEvents();
            base.OnStop();
        }
        
        /// <summary>
        /// Disposes the view model, which OnClose may already have done through Dismiss.
        /// </summary>
        public override void OnDestroy()
        {
            viewModel?.Dispose();
            base.OnDestroy();
        }
        /// <summary>
        /// True until the first UpdateCategoryList call, which is the only call that scrolls the
        /// category strip.
        /// </summary>
        private bool firtsTime = true;
    }
}
