/*
 * Extends the product adapter: rows inflated from the course-app product layout bind through their
 * own holder, and checkout rows get extra text and icon styling after binding.
 */
using System.Collections.Generic;
using AndroidX.RecyclerView.Widget;
using Android.Widget;
using Android.Graphics.Drawables;
using Android.Views;
using CyleRa.CoursePlay.Droid.Util;
using Cylera.Smart.Play.Droid.Menu.Adapters;
using Cylera.Smart.Play.ViewModels.Menus.Data;
using Cylera.Smart.Play.ViewModels.Products.Data;

namespace CyleRa.Droid.SmartPlay
{
    public class ProductCourseAppAdapter : ProductAdapter
    {
        public ProductCourseAppAdapter(IList<BaseProductItem> items) : base(items)
        {
        }
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Example: a row created from smartplay_course_app_list_items_products gets a
            // ProductViewCourseAppHolder and is bound by its SetUi; an item that is not a
            // ProductItem reaches SetUi as null. Every other holder goes through the base binding.
            var productItem = Items[position];
            var viewHolder = holder as ProductViewCourseAppHolder;
            if (viewHolder != null)
                viewHolder.SetUi(productItem as ProductItem);
            else
                base.OnBindViewHolder(holder, position);

            // Runs after either binding path, so these styles override anything the binding set.
            if (holder is CheckoutProductViewHolder)
            {
                //Applying a custom style to this views
                TextViewStyles.SetPrimaryStyleNoButtons(holder.ItemView.FindViewById<TextView>(Resource.Id.txtProdName));
                ImageViewStyles.SetAccentStyle(holder.ItemView.FindViewById<ImageView>(Resource.Id.imgRemove));
                TextViewStyles.SetLinkStyle(holder.ItemView.FindViewById<TextView>(Resource.Id.txtRemove));
            }

        }
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // The view type is used directly as the layout resource id; this inflated view is kept
            // only for the course-app product layout.
            var view = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);

            if (viewType == Resource.Layout.smartplay_course_app_list_items_products)
            {
                return new ProductViewCourseAppHolder(view);
            }
            else
                return base.OnCreateViewHolder(parent, viewType);
        }
    }
}
