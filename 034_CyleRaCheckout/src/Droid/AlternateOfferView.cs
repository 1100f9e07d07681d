/*
 * Binds an alternate tee-time offer layout to the write-only properties of IAlternateOfferScreen.
 * The constructor looks up the text views and wraps four action subtrees in
 * AlternateOfferActionView: accept and reject, each as an action area and as a button. Callers
 * then only assign strings or AlternateOfferAction values, and each setter writes straight into
 * the matching TextView. No state is kept beyond the view references, so the constructor must run
 * on an already inflated root before any setter is used.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Model;
using CyleRa.Checkout.Service.Views;

namespace CyleRa.Checkout.Droid
{
    public class AlternateOfferView : IAlternateOfferScreen
    {
        protected TextView titleView;
        protected TextView bodyView;

        public AlternateOfferActionView AcceptView { get; }
        public AlternateOfferActionView RejectView { get; }

        public AlternateOfferActionView AcceptButtonView { get; }
        public AlternateOfferActionView RejectButtonView { get; }

        protected TextView refundableView;
        protected TextView termsAndConditionsView;
        protected TextView expirationView;

        public AlternateOfferView(View root)
        {
            titleView = root.FindViewById<TextView>(Resource.Id.title);
            bodyView = root.FindViewById<TextView>(Resource.Id.body);

            // Each action subtree is searched on its own, so the title, price and subtitle ids
            // inside AlternateOfferActionView resolve within that subtree rather than across the
            // whole root.
            AcceptView = new AlternateOfferActionView(root.FindViewById<View>(Resource.Id.accept_action));
            RejectView = new AlternateOfferActionView(root.FindViewById<View>(Resource.Id.reject_action));
            AcceptButtonView = new AlternateOfferActionView(root.FindViewById<View>(Resource.Id.accept_button));
            RejectButtonView = new AlternateOfferActionView(root.FindViewById<View>(Resource.Id.reject_button));

            refundableView = root.FindViewById<TextView>(Resource.Id.refundable);
            termsAndConditionsView = root.FindViewById<TextView>(Resource.Id.terms_and_conditions);
            expirationView = root.FindViewById<TextView>(Resource.Id.expiration);
        }

        public string Title
        {
            set => titleView.Text = value;
        }

        public string Body
        {
            set => bodyView.Text = value;
        }

        public AlternateOfferAction AcceptButton
        {
            set => AcceptButtonView.OfferActionData = value;
        }

        public AlternateOfferAction RejectButton
        {
            set => RejectButtonView.OfferActionData = value;
        }

        public AlternateOfferAction AcceptAction
        {
            set => AcceptView.OfferActionData = value;
        }

        public AlternateOfferAction RejectAction
        {
            set => RejectView.OfferActionData = value;
        }

        public string Refundable { 
            set => refundableView.Text = value;
        }

        public string TermsAndConditions {
            set => termsAndConditionsView.Text = value;
        }

        public string Expiration {
            set => expirationView.Text = value;
        }

        /// <summary>
        /// Wraps one action subtree. RootView stays public so a caller can attach click handlers to
        /// the whole area, as the alternate-offer dialog does with the two button views.
        /// </summary>
        public class AlternateOfferActionView
        {
            public readonly View RootView;
            readonly TextView TitleView;
            readonly TextView PriceView;
            readonly TextView SubTitleView;

            public AlternateOfferActionView(View root)
            {
                RootView = root;
                TitleView = root.FindViewById<TextView>(Resource.Id.title);
                PriceView = root.FindViewById<TextView>(Resource.Id.price);
                SubTitleView = root.FindViewById<TextView>(Resource.Id.subtitle);
            }

            /// <summary>
            /// Write-only: copies Title, Price and PriceSubTitle into the three text views. The
            /// value must not be null, since its fields are read directly.
            /// </summary>
            public AlternateOfferAction OfferActionData
            {
                set
                {
                    TitleView.Text = value.Title;
                    PriceView.Text = value.Price;
                    SubTitleView.Text = value.PriceSubTitle;
                }
            }
        }
    }
}
