/*
 * Dialog fragment with no title and a transparent window that shows the blocker layout. It is not
 * cancelable, so the back button and outside taps don't dismiss it.
 */
namespace CyleRa.Checkout.Droid
{
    using Android.Views;
    using Android.OS;
    using Android.Widget;
    using Android.Graphics;
    using Android.Graphics.Drawables;

    using AndroidX.Fragment.App;

    public class ViewBlocker : DialogFragment
    {
        /// <summary>
        /// Fixed tag for adding an instance and finding it again through a FragmentManager.
        /// </summary>
        public static string BLOCKER_FRAG_TAG => "blocker_dialog";

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Set Cancelable Flag
            this.Cancelable = false;

            // No Title
            this.Dialog.RequestWindowFeature(1);

            // Inflate
            View view = inflater.Inflate(Resource.Layout.layout_blocker_view, container, false);

            // Set Transparent Background
            this.Dialog.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));

            return view;
        }


    }
}
