/*
 * Shows a dialog that asks for a promo code, with an optional message and prefilled text, and
 * hands the code to a listener when the apply button is pressed. NewInstance stores the title,
 * message and text in the fragment's Arguments, and OnCreate reads them back. OnAttach finds an
 * IAddPromoCodeListener on the host activity or target fragment and builds the handler that reads
 * the input. OnCreateDialog inflates the layout and keeps the EditText, and OnClick runs that
 * handler only for the positive button.
 */
using System;
using Android.App;
using Android.Content;
using Android.Widget;
using Android.Views;
using Android.OS;
using AndroidX.AppCompat.App;
using CyleRa.Checkout.Service;

namespace CyleRa.Checkout.Droid.PaymentView
{
    /// <summary>
    /// Both dialog buttons are registered with this instance, so every button press arrives in
    /// OnClick.
    /// </summary>
    public class AddPromoDialogFragment : AppCompatDialogFragment, IDialogInterfaceOnClickListener
    {
        private const string TITLE_KEY = "TITLE_KEY";
        private const string MESSAGE_KEY = "MESSAGE_KEY";
        private const string TEXT_INPUT_KEY = "TEXT_INPUT_KEY";

        protected string Title { get; set; }
        protected string Message { get; set; }
        protected string TextInput { get; set; }
        private EditText PromoCodeInput;
        /// <summary>
        /// The values travel in the Arguments bundle rather than fields, so they are still there
        /// when the system re-creates the fragment.
        /// </summary>
        public static AddPromoDialogFragment NewInstance(string title, string message, string textInput)
        {
            AddPromoDialogFragment frag = new AddPromoDialogFragment();
            Bundle args = new Bundle();
            args.PutString(TITLE_KEY, title);
            args.PutString(MESSAGE_KEY, message);
            args.PutString(TEXT_INPUT_KEY, textInput);
            frag.Arguments = args;
            return frag;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Title = Arguments.GetString(TITLE_KEY);
            Message = Arguments.GetString(MESSAGE_KEY);
            TextInput = Arguments.GetString(TEXT_INPUT_KEY);
        }
        /// <summary>
        /// Stays null until OnAttach runs; OnClick invokes it with ?. so a press before attach does
        /// nothing.
        /// </summary>
        EventHandler OnAddPromoCodeEvent;
        public override void OnAttach(Android.Content.Context context)
        {
            base.OnAttach(context);
            IAddPromoCodeListener listener = null;
            // Activity is checked first, so if both the activity and the target fragment implement
            // the listener, the activity receives the code.
            foreach (object o in new object[] { Activity, TargetFragment })
            {
                if (o is IAddPromoCodeListener)
                {
                    listener = o as IAddPromoCodeListener;
                    break;
                }
            }
            if (listener == null) { throw new Exception("Implement IAddPromoCodeListener"); }
            OnAddPromoCodeEvent = (sender, e) =>
            {
                // The text is read when the button is pressed, using the EditText kept by
                // GetBuilder. Blank or whitespace-only input is dropped, but "  ABC " is passed on
                // with its spaces.
                string code = PromoCodeInput.Text;
                if (!string.IsNullOrWhiteSpace(code))
                {
                    listener.AddPromoCode(code);
                }
            };
        }
        public override Android.App.Dialog OnCreateDialog(Android.OS.Bundle savedInstanceState)
            => GetBuilder(Resource.Style.CheckoutModuleDialogTheme).Create();

        /// <summary>
        /// The theme is a parameter, so a subclass can build the same content with another dialog
        /// style.
        /// </summary>
        protected Android.App.AlertDialog.Builder GetBuilder(int themeResId)
        {
            LayoutInflater inflater = LayoutInflater.FromContext(Activity);
            View view = inflater.Inflate(
                Resource.Layout.fragment_add_promo_dialog_fragment,
                null);
            var messageView = view.FindViewById<TextView>(Resource.Id.message);
            // A null or blank message hides the view entirely instead of leaving an empty gap.
            bool isMessage = !string.IsNullOrWhiteSpace(Message);
            messageView.Visibility = isMessage ? ViewStates.Visible : ViewStates.Gone;
            messageView.Text = isMessage ? Message : string.Empty;
            PromoCodeInput = view.FindViewById<EditText>(Resource.Id.input);
            PromoCodeInput.Text = TextInput;
            // Places the cursor after any prefilled text so the user can append to it.
            PromoCodeInput.SetSelection(PromoCodeInput.EditableText.Length());
            PromoCodeInput.Hint = PaymentManagerResource.PromoCodeInputHint;
            string button_apply = PaymentManagerResource.ApplyPromoCodeAction;
            string button_cancel = PaymentManagerResource.CancelPromoCodeAction;
            return
                new Android.App.AlertDialog.Builder(Activity, themeResId)
                .SetCancelable(true)
                .SetTitle(Title)
                .SetView(view)
                .SetPositiveButton(button_apply, this)
                .SetNegativeButton(button_cancel, this);
        }

        public void OnClick(IDialogInterface dialog, int which)
        {
            // The negative button and any other value fall through with no action beyond the
            // dialog's own dismissal.
            var button = (DialogButtonType)which;
            if (button == DialogButtonType.Positive)
            {
                OnAddPromoCodeEvent?.Invoke(null, null);
            }
        }
    }
}
