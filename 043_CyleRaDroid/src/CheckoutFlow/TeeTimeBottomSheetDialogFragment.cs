/*
 * Presents tee-time checkout in a full-height bottom sheet whose child fragment manager hosts the
 * checkout screens. On first creation it loads a TeeTimeCheckoutFragment into its container and
 * exposes the CheckoutToolbar it finds, so child fragments such as the payment manager can drive
 * it. OnResume and OnStart stretch the window and sheet to fill the parent and stop the sheet from
 * being hidden.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.CoordinatorLayout.Widget;
using Google.Android.Material.BottomSheet;
using CyleRa.Droid.CheckoutFlow.Views;
using CoordinatorLayout = AndroidX.CoordinatorLayout.Widget.CoordinatorLayout;

namespace CyleRa.Droid.CheckoutFlow
{
    public class TeeTimeBottomSheetDialogFragment : BottomSheetDialogFragment
    {
        private FrameLayout mainFragmentContainer;

        private CheckoutToolbar _toolbar;

        public CheckoutToolbar Toolbar => _toolbar;
        
        /// <summary>
        /// This is the container id that the child checkout fragments are placed into.
        /// </summary>
        public static int MainFragmentContainerId = Resource.Id.fragment_container;
        
        public TeeTimeBottomSheetDialogFragment()
        {
        }

        public static TeeTimeBottomSheetDialogFragment newInstance(string title)
        {
            return new TeeTimeBottomSheetDialogFragment();
        }

        public override void OnResume()
        {
            // Fetch Bottom Sheet, modify its width, and the write modified params back.
            WindowManagerLayoutParams sheetParams = Dialog.Window.Attributes;
            sheetParams.Width = WindowManagerLayoutParams.MatchParent;
            sheetParams.Height = WindowManagerLayoutParams.MatchParent;
            Dialog.Window.Attributes = sheetParams;
            base.OnResume();
        }

        public override void OnStart()
        {
            base.OnStart();

            var d = Dialog;
            if (d != null)
            {
                // Maximize the Dialog
                var bottomSheet = d.FindViewById(Resource.Id.design_bottom_sheet);
                // The design bottom-sheet view is stretched to match its parent.
                bottomSheet.LayoutParameters.Height = ViewGroup.LayoutParams.MatchParent;
            }

            var view = View;
            // This is posted so it runs after layout, when the measured height is known. The peek
            // height then equals the whole content, and the sheet cannot be swiped away.
            view.Post(() => {
                var parent = (View)view.Parent;
                var layoutParams = (CoordinatorLayout.LayoutParams)(parent.LayoutParameters);
                var behavior = (BottomSheetBehavior)layoutParams.Behavior;
                behavior.Hideable = false;
                behavior.PeekHeight = view.MeasuredHeight;
                parent.LayoutParameters.Height = ViewGroup.LayoutParams.MatchParent;
            });
        }
        
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.fragment_tee_time_bottom_sheet, container);
        }
        
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            mainFragmentContainer = (FrameLayout)view.FindViewById(MainFragmentContainerId);
            _toolbar = View.FindViewById<CheckoutToolbar>(Resource.Id.viewToolbar);

            // This is skipped when restoring, because the child fragment manager brings back the
            // checkout fragment itself.
            if (savedInstanceState == null)
                LoadCheckoutFragment();
        }

        private void LoadCheckoutFragment()
        {
            TeeTimeCheckoutFragment fragment = TeeTimeCheckoutFragment.NewInstance();
           
            // The fragment is tagged and put on the child back stack so back navigation inside the
            // sheet can return to it.
            ChildFragmentManager.BeginTransaction()
                .Replace(MainFragmentContainerId, fragment, "teetimeCheckoutFragment")
                .AddToBackStack("teetimeDetails")
                .Commit();
        }
    }
}
