/*
 * Shows an alternate offer as a non-cancelable dialog and reports the user's choice to a listener.
 * OnAttach finds the listener and builds one click handler. OnCreateDialog calls GetBuilder to
 * inflate and fill the offer view. OnStart and OnStop attach and detach that handler on both
 * buttons, so GetBuilder must have run before OnStart. The handler tells accept from reject by
 * which button raised the click, then dismisses the dialog.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Model;
using CyleRa.Checkout.Service.Views;


namespace CyleRa.Checkout.Droid
{
    public abstract class BaseAlternateOfferDialogFragment : AndroidX.AppCompat.App.AppCompatDialogFragment
    {
        AlternateOfferView alternateOfferView;
        EventHandler OfferActionEvent;

        protected abstract TeeTimeCheckoutData GetCheckoutData();

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
            IOfferActionListener listener = null;
            // The Activity is checked before TargetFragment, so the activity wins when both
            // implement IOfferActionListener; if neither does, attaching throws.
            foreach (var fragment in new object[] {Activity, TargetFragment })
            {
                if (fragment is IOfferActionListener)
                {
                    listener = fragment as IOfferActionListener;
                    break;
                }
            }
            if (listener == null)
            {
                throw new Exception("Implement IOfferActionListener");
            }
            OfferActionEvent = (sender, e) => {
                // Any sender other than the accept button, which here means the reject button,
                // counts as a rejection.
                var accepted = sender == alternateOfferView.AcceptButtonView.RootView;
                listener.OnOfferAction(accepted);
                Dismiss();
            };
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState) =>
            GetBuilder(Resource.Style.CheckoutModuleDialogTheme_AlternateOffer).Create();

        /// <summary>
        /// meant to be extended with <code>OnCreateDialog</code>.
        /// </summary>
        protected AlertDialog.Builder GetBuilder(int themeResId)
        {
            var root = Activity.LayoutInflater.Inflate(Resource.Layout.alternate_tee_time_offer_view, null);
            alternateOfferView = new AlternateOfferView(root);
            AlternateOfferViewUtil.SetUi(alternateOfferView, GetCheckoutData(), false);
            // Not cancelable, so only the accept or reject button closes the dialog.
            Cancelable = false;
            return new AlertDialog.Builder(Activity, themeResId)
                .SetView(root);
        }

        public override void OnStart()
        {
            base.OnStart();

            // Subscribed here and removed in OnStop, so the handler is not added twice after a
            // stop and restart.
            alternateOfferView.AcceptButtonView.RootView.Click += OfferActionEvent;
            alternateOfferView.RejectButtonView.RootView.Click += OfferActionEvent;
        }

        public override void OnStop()
        {
            alternateOfferView.AcceptButtonView.RootView.Click -= OfferActionEvent;
            alternateOfferView.RejectButtonView.RootView.Click -= OfferActionEvent;
            base.OnStop();
        }
    }
}
