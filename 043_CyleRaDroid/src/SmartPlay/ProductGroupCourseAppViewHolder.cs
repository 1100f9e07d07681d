/*
 * Styles a product group row by its selection state. Selected rows get the checked background
 * tinted with the brand color; unselected rows get an outlined shape filled with the tertiary
 * color and brand-colored text.
 */
using Android.Graphics.Drawables;
using Android.Views;
using Cylera.Smart.Play.Droid.Menu.Adapters;
using Cylera.Smart.Play.ViewModels.Menus.Data;
using Android.Content.Res;
using CyleRa.Mobile.AppTheme.Droid;

namespace CyleRa.Droid.SmartPlay
{
    public class ProductGroupCourseAppViewHolder : ProductGroupViewHolder
    {
        public ProductGroupCourseAppViewHolder(View itemView) : base(itemView)
        {
        }
        public void SetUi(MenuItemGroup item)
        {
            this.item = item;
            name.Text = item.Name.ToUpper();
            // Both branches set the background and the text color, so a recycled holder does not
            // keep the look of its earlier state.
            if (item.Selected)
            {
                ItemView.SetBackgroundResource(Resource.Drawable.product_group_item_checked_background);
                name.SetTextColor(DroidColors.ControlNormalTertiary);
                ItemView.BackgroundTintList = ColorStateList.ValueOf(DroidColors.BrandPrimary);
            }
            else
            {
                ItemView.SetBackgroundResource(Resource.Drawable.product_group_item_background);
                // This cast needs product_group_item_background to inflate as a GradientDrawable,
                // such as a shape drawable.
                var drawable = (GradientDrawable)ItemView.Background;
                drawable.SetColor(ColorStateList.ValueOf(DroidColors.ControlNormalTertiary));
                drawable.SetTintList(ColorStateList.ValueOf(DroidColors.ControlNormalTertiary));
                // The stroke width of 2 is in pixels, not dp.
                drawable.SetStroke(2, DroidColors.BrandPrimary);
                ItemView.Background = drawable;
                name.SetTextColor(DroidColors.BrandPrimary);
            }
        }
    }
}
