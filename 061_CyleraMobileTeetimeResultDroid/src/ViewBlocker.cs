/*
 * Shows the blocker layout in a dialog with no title and a transparent window that cannot be
 * cancelled by the user, so it stays up until dismissed in code.
 */
using Android.Graphics;
using Android.Views;
using Android.Graphics.Drawables;
using AndroidX.Fragment.App;
using Android.OS;

namespace Cylera.Mobile.TeetimeResult.Droid
{
    public class ViewBlocker : DialogFragment
    {
        public static string BLOCKER_FRAG_TAG
        {
            get { return "blocker_dialog"; }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Turns off dismissal by back press and by touches outside the dialog.
            Cancelable = false;
            Dialog.RequestWindowFeature((int)WindowFeatures.NoTitle);
            var view = inflater.Inflate(Resource.Layout.layout_blocker_view, container, false);
            Dialog.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
            return view;
        }
    }
}
