/*
 * A dialog fragment with no title and a transparent window that shows layout_blocker_view. It
 * cannot be cancelled, so it stays until code dismisses it. BLOCKER_FRAG_TAG supplies a fixed tag
 * string for adding it and finding it again.
 */
using System;

using Android.OS;
using Android.Views;
using Android.Graphics.Drawables;
using Android.Graphics;


namespace Cylera.Mobile.Services.Authentication.Droid.Views {
    public class ViewBlocker : Android.Support.V4.App.DialogFragment {
        public static String BLOCKER_FRAG_TAG => "blocker_dialog";

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) {
            // With Cancelable false, neither the back button nor a touch outside dismisses the
            // dialog.
            this.Cancelable = false;
            this.Dialog.RequestWindowFeature((int)WindowFeatures.NoTitle);
            var contentView = inflater.Inflate(Resource.Layout.layout_blocker_view, container, false);
            // The transparent window background leaves only the inflated layout visible over the
            // screen beneath.
            this.Dialog.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
            return contentView;
        }
    }
}
