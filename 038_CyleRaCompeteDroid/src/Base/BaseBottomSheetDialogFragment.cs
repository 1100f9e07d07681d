using System;
using Android.Runtime;

namespace CyleRa.Compete.Droid.Fragments
{
    /// <summary>
    /// The bottom sheet under its older name: the same sheet as BaseBottomSheetXDialogFragment
    /// (title header, close button, a hosted fragment or HTML text).
    /// </summary>
    public class BaseBottomSheetDialogFragment : BaseBottomSheetXDialogFragment
    {
        public BaseBottomSheetDialogFragment()
        {
        }

        public BaseBottomSheetDialogFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public static new BaseBottomSheetDialogFragment GetInstance()
        {
            return new BaseBottomSheetDialogFragment();
        }
    }
}
