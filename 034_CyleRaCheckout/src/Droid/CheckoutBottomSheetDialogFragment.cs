using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using Google.Android.Material.BottomSheet;

namespace CyleRa.Checkout.Droid
{
    /// <summary>
    /// Bottom sheet of the checkout flow: a title with a close button over one hosted fragment (the
    /// promo selector). Set Title and Fragment before the sheet is shown; they are read once when
    /// its view is created.
    /// </summary>
    public class CheckoutBottomSheetDialogFragment : BottomSheetDialogFragment
    {
        public string Title { get; set; }

        public AndroidX.Fragment.App.Fragment Fragment { get; set; }

        /// <summary>
        /// Closes the sheet; the hosted fragment calls it when its choice is made.
        /// </summary>
        public Action CloseFragmentAction => DismissAllowingStateLoss;

        protected bool IsSheetCancelable;
        protected int InitialState;

        private View progressView;
        private View closeButton;

        /// <param name="isCancelable">Whether a tap outside or a swipe may close the sheet.</param>
        /// <param name="initialState">The BottomSheetBehavior state the sheet opens in, e.g. 3 for expanded.</param>
        public static CheckoutBottomSheetDialogFragment GetInstance(bool isCancelable, int initialState)
        {
            return new CheckoutBottomSheetDialogFragment
            {
                IsSheetCancelable = isCancelable,
                InitialState = initialState
            };
        }

        /// <summary>
        /// Commits at once so the sheet is attached before the caller uses it.
        /// </summary>
        public override void ShowNow(AndroidX.Fragment.App.FragmentManager manager, string tag)
        {
            var transaction = manager.BeginTransaction();
            transaction.Add(this, tag);
            transaction.CommitNowAllowingStateLoss();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_checkout_bottom_sheet, container, false);
            view.FindViewById<TextView>(Resource.Id.checkout_sheet_title).Text = Title;
            progressView = view.FindViewById(Resource.Id.checkout_sheet_progress);
            closeButton = view.FindViewById(Resource.Id.checkout_sheet_close);
            closeButton.Click += (sender, e) => DismissAllowingStateLoss();

            Cancelable = IsSheetCancelable;
            if (Dialog is BottomSheetDialog sheetDialog)
            {
                sheetDialog.Behavior.State = InitialState;
            }

            if (Fragment != null)
            {
                ChildFragmentManager.BeginTransaction().Replace(Resource.Id.checkout_sheet_container, Fragment).CommitAllowingStateLoss();
            }
            return view;
        }

        /// <summary>
        /// While the hosted fragment waits on the service the sheet shows progress and cannot be
        /// closed.
        /// </summary>
        public virtual void IsBusy(bool isBusy)
        {
            if (progressView == null)
            {
                return;
            }
            progressView.Visibility = isBusy ? ViewStates.Visible : ViewStates.Gone;
            closeButton.Enabled = !isBusy;
        }
    }
}
