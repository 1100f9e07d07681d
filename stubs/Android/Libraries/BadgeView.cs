// Stand-in for the badge view library (Xamarin.BadgeView): a small text badge shown beside a
// target view, as the Compete competitions home shows its unseen invites count. The badge is a
// text view put next to its target in the target's parent; Show and Hide set its visibility.
// Nothing is drawn. Only the members that the project's files call.
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Xamarin.BadgeView
{
    [Register ("com/readystatesoftware/viewbadger/BadgeView", DoNotGenerateAcw = true)]
    public partial class BadgeView : TextView
    {
        public BadgeView (Context context, View target) : base (context)
        {
            Visibility = ViewStates.Gone;
            if (target?.Parent is ViewGroup parent) {
                var index = 0;
                while (index < parent.ChildCount && parent.GetChildAt (index) != target)
                    index++;
                parent.AddView (this, index + 1);
            }
        }

        public void Show ()
        {
            Visibility = ViewStates.Visible;
        }

        public void Hide ()
        {
            Visibility = ViewStates.Gone;
        }
    }
}
