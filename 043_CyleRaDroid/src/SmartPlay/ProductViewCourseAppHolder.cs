/*
 * Binds a product row through the base holder, then picks text styles from the item's text color.
 * Any color other than TextDark or black gets link styling on the name, price and quantity; those
 * two colors get dark and primary styles.
 */
using System.Drawing;
using Android.Graphics.Drawables;
using Android.Views;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.Mobile.AppTheme.Droid;
using Cylera.Smart.Play.Droid.Menu.Adapters;
using Cylera.Smart.Play.ViewModels.Products.Data;

namespace CyleRa.Droid.SmartPlay
{
    public class ProductViewCourseAppHolder : ProductViewHolder
    {
        public ProductViewCourseAppHolder(View itemView) : base(itemView)
        {
        }
        public void SetUi(BaseProductItem item)
        {
            base.SetUi(item);
            //not black or dark
            if (item.TextColor.ToArgb() != (int)DroidColors.TextDark && item.TextColor != Color.Black)
            {
                TextViewStyles.SetLinkStyle(name);
                TextViewStyles.SetLinkStyle(price);
                TextViewStyles.SetLinkStyle(quantity);
            }
            else
            {
                TextViewStyles.SetDarkStyle(name);
                TextViewStyles.SetPrimaryStyleNoButtons(price);
                TextViewStyles.SetPrimaryStyleNoButtons(quantity);
            }
        }
    }
}
