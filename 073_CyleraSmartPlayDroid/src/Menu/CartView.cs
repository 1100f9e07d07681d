using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Cylera.Smart.Play.Droid.Menu
{
    /// <summary>
    /// The cart button of the product list, with the number of items in the cart as its badge.
    /// The badge is hidden while the cart is empty.
    /// </summary>
    public class CartView : FrameLayout
    {
        private readonly TextView badge;
        private int badgeCount;

        public CartView(Context context) : this(context, null)
        {
        }

        public CartView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            badge = new TextView(context);
            AddView(badge);
            BadgeCount = 0;
        }

        public int BadgeCount
        {
            get => badgeCount;
            set
            {
                badgeCount = value;
                badge.Text = value.ToString();
                badge.Visibility = value > 0 ? ViewStates.Visible : ViewStates.Gone;
            }
        }
    }
}
