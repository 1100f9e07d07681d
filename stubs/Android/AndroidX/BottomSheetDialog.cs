// Stands in for more of Google Material (Xamarin.Google.Android.Material) for the course app's
// checkout sheet (043): as on a device, a bottom sheet dialog puts its content in the sheet of a
// coordinator layout, whose layout parameters carry the dialog's bottom sheet behaviour.
using Android.Views;
using AndroidX.CoordinatorLayout.Widget;

namespace Google.Android.Material.BottomSheet
{
    public partial class BottomSheetDialog
    {
        public override void SetContentView (View view)
        {
            var sheet = new global::Android.Widget.FrameLayout (Context) {
                LayoutParameters = new CoordinatorLayout.LayoutParams (ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent) { Behavior = Behavior }
            };
            sheet.AddView (view);
            var coordinator = new CoordinatorLayout (Context);
            coordinator.AddView (sheet);
            base.SetContentView (coordinator);
        }
    }
}
