/*
 * Callback an implementer receives when a bottom sheet is dismissed.
 */
namespace CyleRa.CoursePlay.Droid
{
    public interface OnBottomSheetDismissListener
    {
        void OnBottomSheetDismiss();
    }
}
