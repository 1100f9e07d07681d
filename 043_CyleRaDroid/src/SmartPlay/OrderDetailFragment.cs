/*
 * Shows the detail screen for one order. The services come from the Locator and the base fragment
 * builds the view. This class restyles the toolbar, the contact link and the delivery icon, and
 * when the order result arrives it fills the product and fee lists with course-app adapters.
 */
using CyleRa.Business;
using CyleRa.CoursePlay.Droid.Util;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Cylera.Smart.Play.Droid.OrderDetails;
using Cylera.Smart.Play.Model.Services.Orders;
using Cylera.Smart.Play.Model.Services.Vendor;
using Cylera.Smart.Play.ViewModels.OrderDetail;
using Cylera.Smart.Play.ViewModels.OrderDetail.Data;

namespace CyleRa.Droid.SmartPlay
{
    public class OrderDetailFragment : BaseOrderDetailFragment, IOrderDetailViewManager
    {
        /// <summary>
        /// Resolved through the Locator each time the property is read, not stored in a field.
        /// </summary>
        public override ISmartPlayOrderService orderService => Locator.Get<ISmartPlayOrderService>();
        public override ISmartPlayVendorService vendorService => Locator.Get<ISmartPlayVendorService>();

        ImageView deliveryIcon;
        public static OrderDetailFragment NewInstance()
        {
            var fragment = new OrderDetailFragment();
            return fragment;
        }
        public override void OnViewCreated(View view, Android.OS.Bundle savedInstanceState)
        {
            // SetStyles uses toolbar and callUs from the base class, so base.OnViewCreated runs
            // first and deliveryIcon is found before any styling.
            base.OnViewCreated(view, savedInstanceState);
            deliveryIcon = view.FindViewById<ImageView>(Resource.Id.deliveryIcon);
            SetStyles();
        }

        private void SetStyles()
        {
            ActivityUtil.SetPrimaryStylesWithToolBar(toolbar, Activity);
            TextViewStyles.SetLinkStyle(callUs);
            ImageViewStyles.SetAccentStyle(deliveryIcon);
        }

        /// <summary>
        /// The base handles the result first. Then both list adapters are replaced: InvoiceItemList
        /// feeds the product list and FeeItemList feeds the totals list, each followed by
        /// RefreshViewAdapterSafely.
        /// </summary>
        public void OrderDetailResult(OrderDetail orderDetail, string title)
        {
            base.OrderDetailResult(orderDetail, title);
            var productAdapter = new ProductOrderDetailCourseAppAdapter(orderDetail.InvoiceItemList);
            recyclerViewProduct.SetAdapter(productAdapter);
            RefreshViewAdapterSafely(recyclerViewProduct);
            var feesAdapter = new TotalInfoCourseAppAdapter(orderDetail.FeeItemList);
            recyclerViewTotals.SetAdapter(feesAdapter);
            RefreshViewAdapterSafely(recyclerViewTotals);
        }
    }
    public class ProductOrderDetailCourseAppAdapter : Cylera.Smart.Play.Droid.OrderDetails.Adapters.ProductOrderDetailAdapter
    {
        public ProductOrderDetailCourseAppAdapter(System.Collections.Generic.IList<Cylera.Smart.Play.ViewModels.Products.Data.BaseProductItem> items) : base(items)
        {
        }

        /// <summary>
        /// The base adapter binds the row first, so the primary no-button style set here on the
        /// product name overrides whatever the base applied.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            base.OnBindViewHolder(holder, position);
            TextViewStyles.SetPrimaryStyleNoButtons(holder.ItemView.FindViewById<TextView>(Resource.Id.txtProdName));
        }
    }
}
