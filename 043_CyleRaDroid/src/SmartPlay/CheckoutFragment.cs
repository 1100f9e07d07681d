/*
 * Course-app version of the shared checkout screen. It supplies the order, devices, authentication
 * and payment services from the service locator, builds a custom checkout view model from them,
 * and applies theme styles to views it inherits. The remaining overrides open the order
 * confirmation and the payment manager, and restyle buttons when the delivery option, product
 * quantity or selected item changes. The payment manager is started with
 * PAYMENT_MANAGER_REQUEST_CODE, and OnActivityResult uses that code to have the view model refresh
 * the selected payment. Results with other codes go to the base class.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Business;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.Droid.CheckoutFlow;
using CyleRa.Mobile.AppTheme.Droid;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Smart.Play.Droid.Checkout;
using Cylera.Smart.Play.Droid.Checkout.Adapters;
using Cylera.Smart.Play.Model.Providers;
using Cylera.Smart.Play.Model.Services.Devices;
using Cylera.Smart.Play.Model.Services.Orders;
using Cylera.Smart.Play.ViewModels.Checkout;
using Cylera.Smart.Play.ViewModels.Checkout.Data;
using CyleRa.SmartPlay.WebApi.Contracts;

namespace CyleRa.Droid.SmartPlay
{
    public class CheckoutFragment : BaseCheckoutFragment
    {
        /// <summary>
        /// Any result carrying this code is consumed in OnActivityResult and never reaches the base
        /// class.
        /// </summary>
        public const int PAYMENT_MANAGER_REQUEST_CODE = 3606;

        private View closeBtnIcon;
        private ImageView arrowCard;

        /// <summary>
        /// Each read asks the locator again; nothing is cached in this fragment.
        /// </summary>
        public override ISmartPlayOrderService OrderService
        {
            get => CyleRa.Business.Locator.Get<ISmartPlayOrderService>();
        }

        public override ISmartPlayDevicesService DevicesService
        {
            get => CyleRa.Business.Locator.Get<ISmartPlayDevicesService>();
        }

        public override IAuthenticationService AuthenticationService
        {
            get => CyleRa.Business.Locator.Get<IAuthenticationService>();
        }

        public override Cylera.Smart.Play.Model.Providers.IGnGeneralProvider GnGeneralProvider
        {
            get => CyleRa.Business.Locator.Get<Cylera.Smart.Play.Model.Providers.IGnGeneralProvider>();
        }

        public override IGnPaymentProvider GnPaymentProvider
        {
            get => CyleRa.Business.Locator.Get<IGnPaymentProvider>();
        }

        public static CheckoutFragment NewInstance()
        {
            var fragment = new CheckoutFragment();
            return fragment;
        }

        public override void ShowConfirmationView(string orderId, long facilityId)
        {
                OrderDetailActivity.ShowOrderDetail(this.Context, orderId, facilityId, true);
        }

        public override void ShowPaymentManager()
            => ShowPaymentManager(this.Activity);

        /// <summary>
        /// Static, so it can be called with any activity; a null activity does nothing. The payment
        /// manager is started from that activity with the request code above.
        /// </summary>
        public static void ShowPaymentManager(Activity activity)
        {
            if (activity != null)
            {
                var intent = new Intent(activity, typeof(SmartPlayPaymentManagerActivity));
                activity.StartActivityForResult(intent, PAYMENT_MANAGER_REQUEST_CODE);
            }
        }

        /// <summary>
        /// For the payment manager, resultCode is ignored: the selected payment is refreshed
        /// whether the user confirmed or backed out.
        /// </summary>
        public override void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            if (requestCode == PAYMENT_MANAGER_REQUEST_CODE)
            {
                this.viewModel.UpdatePaymentSelected();
            }
            else
            {
                base.OnActivityResult(requestCode, resultCode, data);
            }
        }

        /// <summary>
        /// The base call comes first, and the two views are looked up before SetStyles runs.
        /// SetStyles uses closeBtnIcon and arrowCard along with inherited views such as toolbar and
        /// btnPlus, which are not assigned in this class.
        /// </summary>
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            closeBtnIcon = view.FindViewById<View>(Resource.Id.close_card);
            arrowCard = view.FindViewById<ImageView>(Resource.Id.arrow_up_card);
            this.SetStyles();
        }

        private void SetStyles()
        {
            ActivityUtil.SetPrimaryStylesWithToolBar(toolbar, Activity);
            ImageViewStyles.SetInversePrimaryStyle(btnPlus);
            ImageViewStyles.SetInversePrimaryStyle(btnMinus);

            TextViewStyles.SetPrimaryStyleAsButton(placeOrderBtn);
            TextViewStyles.SetPrimaryStyleAsButton(btnAction);
            closeBtnIcon.BackgroundTintList = ColorStateList.ValueOf(DroidColors.ControlTextNormalSecondary);

            ImageViewStyles.SetAccentStyle(this.DeliveryOptionInfoButton);

            TextViewStyles.SetLinkStyle(this.callUs);
            ButtonStyles.SetInversePrimaryStyleWithBorder(this.CourseDeliveryButton);
            ButtonStyles.SetInversePrimaryStyleWithBorder(this.PickUpButton);

            ImageViewStyles.SetInversePrimaryStyle(arrowCard);
        }

        /// <summary>
        /// The chosen option gets the filled primary style and the other the bordered inverse
        /// style. Any value other than Pickup is treated as course delivery. The phone number is
        /// validated again after every change.
        /// </summary>
        public override void DeliveryOptionSelected(DeliveryMethod deliveryOption)
        {
            if (deliveryOption == DeliveryMethod.Pickup)
            {
                ButtonStyles.SetInversePrimaryStyleWithBorder(this.CourseDeliveryButton);
                ButtonStyles.SetPrimaryStyleDraw(this.PickUpButton);
            }
            else
            {
                ButtonStyles.SetInversePrimaryStyleWithBorder(this.PickUpButton);
                ButtonStyles.SetPrimaryStyleDraw(this.CourseDeliveryButton);
            }
            ValidatePhoneNumber();
        }


        /// <summary>
        /// A quantity of zero turns the action button red, and any other value sets it back to
        /// primary. For example, going from 1 to 0 makes it red, and going from 0 to 2 makes it
        /// primary again.
        /// </summary>
        public override void UpdateProductQuantityView(int cant)
        {
            base.UpdateProductQuantityView(cant);
            quantity.Text = cant.ToString();
            if (cant == 0)
                TextViewStyles.SetRedStyleAsButton(btnAction);
            else
                TextViewStyles.SetPrimaryStyleAsButton(btnAction);
        }

        /// <summary>
        /// After the base selection, the action button is reset to primary, which clears a red
        /// style left by a zero quantity.
        /// </summary>
        public override void SelectItem(string productId)
        {
            base.SelectItem(productId);
            TextViewStyles.SetPrimaryStyleAsButton(btnAction);
        }

        /// <summary>
        /// Each invoice replaces both adapters, one for product lines and one for fee totals. Any
        /// exception while building or refreshing them is shown in an acknowledge dialog with its
        /// message instead of being thrown on.
        /// </summary>
        public override void OnInvoiceResult(Invoice invoice)
        {
            try
            {
                var adapterProducts = new ProductCourseAppAdapter(invoice.InvoiceItemList);
                this.recyclerViewProduct.SetAdapter(adapterProducts);
                this.RefreshViewAdapterSafely(this.recyclerViewProduct);

                var adapterInfo = new TotalInfoCourseAppAdapter(invoice.FeeItemList);
                this.recyclerViewTotals.SetAdapter(adapterInfo);
                this.RefreshViewAdapterSafely(this.recyclerViewTotals);

                var childView = (ViewGroup)recyclerViewProduct.GetChildAt(0);


                this.ValidatePhoneNumber();
            }
            catch (Exception e)
            {
                ShowErrorAcknowledgeDialog(e.Message);
            }
        }

        /// <summary>
        /// The view model receives this fragment plus the order, authentication, general and
        /// payment services read from the locator properties above.
        /// </summary>
        protected override CheckoutViewModel CreateViewModel()
            => new CyleRa.Business.SmartPlay.CustomCheckoutViewModel(this, this.OrderService, this.AuthenticationService, this.GnGeneralProvider, this.GnPaymentProvider);
    }
}
