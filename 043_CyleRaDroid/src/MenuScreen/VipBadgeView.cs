using Android.Content;
using Android.Util;
using Android.Widget;

namespace CyleRa.Droid.MenuScreen
{
    /// <summary>
    /// The VIP badge beside the menu greeting; the menu shows it only for an active VIP member.
    /// </summary>
    public class VipBadgeView : ImageView
    {
        public VipBadgeView(Context context) : base(context)
        {
        }

        public VipBadgeView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
