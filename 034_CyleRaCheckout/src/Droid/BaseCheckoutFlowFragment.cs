/*
 * Base for fragments in the tee-time checkout flow: it swaps flow fragments into the flow
 * activity's shared container and turns service exceptions into dialogs. ShowErrorDialog sorts an
 * exception into an invalid-invoice, unknown-tee-time or message-code case. The first two show an
 * acknowledge modal tagged with their own action code, and OnDialogAction later matches that code
 * to end the flow through the coordinator activity. Other codes and exceptions fall through to the
 * base class, and subclasses supply the CheckoutData that drives the alternate-tee-time banner and
 * the invoice message.
 */
namespace CyleRa.Checkout.Droid
{
    using System;

    using Android.Content;
    using Android.OS;
    using Android.Views;

    using AndroidX.Fragment.App;

    using CyleRa.Checkout.Droid.Util;
    using CyleRa.Checkout.Service;
    using CyleRa.Checkout.Model.Order;

    using CyleRa.Checkout.Droid.Model;
    using CyleRa.Checkout.Service.Model;
    using CyleRa.Checkout.Service.Xception;

    public abstract class BaseCheckoutFlowFragment : BaseCheckoutModuleFragment
    {
        /// <summary>
        /// Action code sent with the invalid-invoice modal and compared in OnDialogAction, so it
        /// has to differ from UnknownTeeTimeErrorCode and from any code a subclass passes to the
        /// base dialogs, or the wrong handler runs.
        /// </summary>
        protected static int InvalidInvoiceErrorCode = 147;
        /// <summary>
        /// Taken from the activity when the type is initialized, so every flow fragment targets the
        /// same container.
        /// </summary>
        public static int CheckoutFlowFragmentContainerId = BaseTeeTimeCheckoutFlowActivity.CheckoutFlowFragmentContainerId;
        protected static int UnknownTeeTimeErrorCode = 634;

        protected abstract TeeTimeCheckoutData CheckoutData { get; }

        /// <summary>
        /// Reads the parceled data out of this fragment's Arguments through the activity helper, so
        /// it depends on the bundle the fragment was given.
        /// </summary>
        protected virtual TeeTimeCheckoutDataParcelable ParceledCheckoutData => BaseTeeTimeCheckoutFlowActivity.GetParceledCheckoutData(this.Arguments);

        protected virtual void ShowCheckoutFlowFragment(Fragment fragment)
        {
            this.ShowCheckoutFlowFragment(fragment, null);
        }

        protected virtual void ShowCheckoutFlowFragment(Fragment fragment, Bundle arguments)
        {
            // A null bundle leaves any Arguments already on the fragment untouched instead of
            // clearing them.
            if (arguments != null)
            {
                fragment.Arguments = arguments;
            }

            this.ShowFragment(CheckoutFlowFragmentContainerId, fragment);
        }

        /// <summary>
        /// The banner shows the expiry text only for an alternate tee time. The spacer is Invisible
        /// then, keeping its space, and Gone otherwise, so it takes room only while the banner is
        /// shown.
        /// </summary>
        protected void UpdateAlternateTeeTimeUi(Android.Widget.TextView banner, Android.Views.View spacer)
        {
            var visibility = ViewStates.Gone;
            var showAlternate = this.CheckoutData.IsAlternateTeeTime;

            if (showAlternate)
            {
                visibility = ViewStates.Visible;
                // AlternateOffer is read only inside this branch, so it is dereferenced only when
                // IsAlternateTeeTime is true.
                banner.Text = AlternateTeeTimeOfferResource.ExpiresText(this.CheckoutData.AlternateOffer.Offer.ExpirationDateUtc);
            }

            banner.Visibility = visibility;
            spacer.Visibility = showAlternate ? ViewStates.Invisible : ViewStates.Gone;
        }
        protected override void ShowErrorDialog(Exception e)
        {
            // The order of checks matters: the invoice type first, then the util's
            // unknown-tee-time test, then a MessageCodeException whose code is an unknown-tee-time
            // code. Any other MessageCodeException shows its own message with action code 0, which
            // matches neither code handled below.
            if (e is InvalidInvoiceException)
            {
                this.OnInvalidInvoiceException();
            }
            else if (CheckoutModuleExceptionUtil.IsUnknownTeeTimeError(e))
            {
                var message = CheckoutModuleExceptionUtil.GetUnknownTeeTimeMessage(e);
                this.OnUnknownTeeTimeError(message);
            }
            else if (e is MessageCodeException)
            {
                var messageCodeException = e as MessageCodeException;

                if (CheckoutModuleExceptionUtil.IsUnknownTeeTimeErrorCode(messageCodeException.ErrorMessageCode.Code))
                {
                    var message = CheckoutModuleExceptionUtil.GetUnknownTeeTimeMessageFromCode(messageCodeException.ErrorMessageCode);
                    this.OnUnknownTeeTimeError(message);
                }
                else
                {
                    this.ShowErrorAcknowledgeDialog(messageCodeException.ErrorMessageCode.Message, 0);
                }
            }
            else
            {
                base.ShowErrorDialog(e);
            }
        }

        protected virtual void OnInvalidInvoiceException()
        {
            this.ShowAcknowledgeErrorModal(TeeTimeCheckoutFlowResource.GetErrorUnavailableInvoice(this.CheckoutData.GolfRange), InvalidInvoiceErrorCode);
        }

        protected virtual void OnUnknownTeeTimeError(string message)
        {
            this.ShowAcknowledgeErrorModal(message, UnknownTeeTimeErrorCode);
        }

        private void ShowAcknowledgeErrorModal(string message, int actionCode)
        {
            var okText = TeeTimeCheckoutFlowResource.AcknowledgeDialogAction;
            // The action code travels with the dialog, so OnDialogAction can tell which error was
            // acknowledged.
            this.ShowActionDialog("", message, okText, actionCode, "", "", true);
        }

        /// <summary>
        /// Routes on the code given when the dialog was shown. The button type is not examined for
        /// the two codes handled here.
        /// </summary>
        public override void OnDialogAction(int errorCode, Android.Content.DialogButtonType buttonType)
        {
            if (errorCode == InvalidInvoiceErrorCode)
                this.OnAcknowledgeInvalidInvoice();
            else if (errorCode == UnknownTeeTimeErrorCode)
                this.OnAcknowledgeUnknownTeeTimeError();
            else
                base.OnDialogAction(errorCode, buttonType);
        }

        protected virtual void OnAcknowledgeInvalidInvoice()
        {
            // Ends the flow through the coordinator if the host activity is one, otherwise
            // finishes the activity directly.
            if (this.Activity is ICheckoutFlowCoordinator)
                (this.Activity as ICheckoutFlowCoordinator).EndCheckoutFlow();
            else
                this.Activity.Finish();
        }

        protected virtual void OnAcknowledgeUnknownTeeTimeError()
        {
            // Unlike the invalid-invoice case, nothing happens when the host is not a coordinator.
            if (this.Activity is ICheckoutFlowCoordinator) (this.Activity as ICheckoutFlowCoordinator).EndCheckoutFlow();
        }
    }
}
