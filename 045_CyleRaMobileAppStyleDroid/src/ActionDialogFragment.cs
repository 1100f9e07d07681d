/*
 * Shows an alert dialog whose title, message, dialog code, button labels and modal flag travel
 * through the fragment's Arguments bundle. NewInstance packs them with GetArguments, OnCreate
 * reads them back into the properties, and OnCreateDialog builds the dialog through the
 * overridable GetBuilder and SetMessage. OnAttach looks for a listener on the host activity and
 * then the target fragment. Button clicks and cancellations are reported to that listener along
 * with the dialog code, so one listener can tell several dialogs apart.
 */
using System;

using Android.Content;
using Android.OS;

namespace CyleRa.Mobile.AppStyle.Droid
{
    public class ActionDialogFragment : AndroidX.AppCompat.App.AppCompatDialogFragment, IDialogInterfaceOnClickListener
    {
        private const string TITLE_KEY = "TITLE_KEY";
        private const string MESSAGE_KEY = "MESSAGE_KEY";
        private const string DIALOG_CODE_KEY = "DIALOG_CODE_KEY";
        private const string POSITIVE_ACTION_TEXT_KEY = "POSITIVE_ACTION_TEXT_KEY";
        private const string NEGATIVE_ACTION_TEXT_KEY = "NEGATIVE_ACTION_TEXT_KEY";
        private const string IS_MODAL_KEY = "IS_MODAL_KEY";
        /// <summary>
        /// Set in OnAttach to the first of Activity or TargetFragment that implements the
        /// interface; it stays null if neither does, and then clicks and cancels go unreported
        /// because of the null-conditional calls.
        /// </summary>
        protected IDialogActionListener listener;

        /// <summary>
        /// Values are stored in Arguments rather than in fields, so Android can recreate the
        /// fragment with the same values.
        /// </summary>
        public static ActionDialogFragment NewInstance(string title, string message, int dialogCode, string positiveActionText, string negativeActionText = "", bool isModal = false)
            => new ActionDialogFragment { Arguments = GetArguments(title, message, dialogCode, positiveActionText, negativeActionText, isModal) };

        /// <summary>
        /// Protected and static so subclasses such as WebViewDialogFragment build the same bundle;
        /// the keys must match the ones OnCreate reads.
        /// </summary>
        protected static Bundle GetArguments(string title, string message, int dialogCode, string positiveActionText, string negativeActionText, bool isModal)
        {
            var argsBundle = new Bundle();
            argsBundle.PutString(TITLE_KEY, title);
            argsBundle.PutString(MESSAGE_KEY, message);
            argsBundle.PutInt(DIALOG_CODE_KEY, dialogCode);
            argsBundle.PutString(POSITIVE_ACTION_TEXT_KEY, positiveActionText);
            argsBundle.PutString(NEGATIVE_ACTION_TEXT_KEY, negativeActionText);
            argsBundle.PutBoolean(IS_MODAL_KEY, isModal);
            return argsBundle;
        }

        protected string Title { get; set; }
        protected string Message { get; set; }
        protected int DialogCode { get; set; }
        protected string PositiveActionText { get; set; }
        protected string NegativeActionText { get; set; }
        protected bool IsModal { get; set; }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Arguments must already be set, as NewInstance does; each value is read once here and
            // then used from the properties.
            Title = Arguments.GetString(TITLE_KEY);
            Message = Arguments.GetString(MESSAGE_KEY);
            DialogCode = Arguments.GetInt(DIALOG_CODE_KEY);
            PositiveActionText = Arguments.GetString(POSITIVE_ACTION_TEXT_KEY);
            NegativeActionText = Arguments.GetString(NEGATIVE_ACTION_TEXT_KEY);
            IsModal = Arguments.GetBoolean(IS_MODAL_KEY);
        }

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
            // Activity is checked first, so it wins when both the activity and the target fragment
            // implement the listener.
            foreach (var listen in new object[] { Activity, TargetFragment })
            {
                if (listen is IDialogActionListener)
                {
                    listener = listen as IDialogActionListener;
                    break;
                }
            }
            // Throws only when the dialog is modal and neither candidate implements the listener.
            if (IsModal && listener == null)
            {
                throw new Exception("Implement IDialogActionListener");
            }
        }

        public override Android.App.Dialog OnCreateDialog(Bundle savedInstanceState)
            => GetBuilder(Resource.Style.SolreZoDialogTheme).Create();

        protected virtual Android.App.AlertDialog.Builder GetBuilder(int themeResId)
        {
            var builder = new Android.App.AlertDialog.Builder(Activity, themeResId);
            SetMessage(builder, Message);
            if (IsModal)
            {
                // Sets the fragment's Cancelable, which DialogFragment applies to the dialog it
                // shows, so back presses and outside touches cannot close a modal dialog.
                Cancelable = false;
            }
            else
            {
                builder.SetCancelable(true);
            }
            // Null, empty or whitespace texts skip that part, so the default empty negative text
            // gives a dialog with no negative button.
            if (!string.IsNullOrWhiteSpace(Title))
                builder.SetTitle(Title);
            if (!string.IsNullOrWhiteSpace(PositiveActionText))
                builder.SetPositiveButton(PositiveActionText, this);
            if (!string.IsNullOrWhiteSpace(NegativeActionText))
                builder.SetNegativeButton(NegativeActionText, this);

            return builder;
        }

        protected virtual void SetMessage(Android.App.AlertDialog.Builder builder, string message)
        {
            builder.SetMessage(message);
        }

        public virtual void OnClick(IDialogInterface dialog, int which)
        {
            // Android passes the button constant (positive -1, negative -2), and the cast maps it
            // onto the matching enum value.
            var buttonType = (DialogButtonType)which;
            listener?.OnDialogAction(DialogCode, buttonType);
            if (IsModal)
            {
                // Only modal dialogs are dismissed explicitly here.
                Dismiss();
            }
        }

        public override void OnCancel(IDialogInterface dialog)
        {
            // Cancellation (back press or outside touch) sends only the code, with no button type.
            listener?.OnDialogCancel(DialogCode);
            base.OnCancel(dialog);
        }
    }
}
