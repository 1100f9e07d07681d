// Stand-in for the q.rorbin badge view library (Xamarin binding namespace Q.Rorbin.Badgeview): a
// badge bound to a target view that keeps its number, gravity and offsets; nothing is drawn. Only
// the members that the project's files call.
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Q.Rorbin.Badgeview
{
    [Register ("q/rorbin/badgeview/Badge", "", "Q.Rorbin.Badgeview.IBadgeInvoker")]
    public partial interface IBadge : IJavaObject, Java.Interop.IJavaPeerable
    {
        IBadge SetBadgeNumber (int badgeNum);

        IBadge SetBadgeGravity (int gravity);

        IBadge SetGravityOffset (float offsetX, float offsetY, bool isDpValue);

        IBadge BindTarget (View view);
    }

    [Register ("q/rorbin/badgeview/QBadgeView", DoNotGenerateAcw = true)]
    public partial class QBadgeView : View, IBadge
    {
        public QBadgeView (Context context) : base (context)
        {
        }

        public int BadgeNumber { get; private set; }

        public int BadgeGravity { get; private set; }

        public View TargetView { get; private set; }

        public virtual IBadge SetBadgeNumber (int badgeNum)
        {
            BadgeNumber = badgeNum;
            return this;
        }

        public virtual IBadge SetBadgeGravity (int gravity)
        {
            BadgeGravity = gravity;
            return this;
        }

        public virtual IBadge SetGravityOffset (float offsetX, float offsetY, bool isDpValue)
        {
            return this;
        }

        public virtual IBadge BindTarget (View view)
        {
            TargetView = view;
            return this;
        }
    }
}
