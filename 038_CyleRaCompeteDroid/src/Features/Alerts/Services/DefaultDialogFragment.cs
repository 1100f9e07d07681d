/*
 * Shows a centered dialog with an optional title, an optional description and one button per alert
 * action. Exactly two actions use a side-by-side layout, filled through ApplyStyleBtn. Any other
 * count gets one stacked row per action. Each button completes Tcs with its action, invokes the
 * action's handler and dismisses the dialog. Cancelling completes Tcs with null.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using CyleRa.Compete.Alerts.Models;
using CyleRa.Compete.Droid.Util;
using CyleRa.Mobile.AppTheme.Droid;
using AndroidX.Fragment.App;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CyleRa.Compete.Droid.Features.Alerts.Services
{
    public class DefaultDialogFragment : DialogFragment
    {
        public const string DialogTag = "DefaultDialogFragment";

        public string MessageTitle { get; set; }

        public string MessageDescription { get; set; }

        public IList<AlertAction> Actions { get; set; }

        /// <summary>
        /// Completed with the tapped action, or with null when the dialog is cancelled; must be set before any button is tapped.
        /// </summary>
        public TaskCompletionSource<AlertAction> Tcs { get; set; }

        /// <summary>
        /// Stores every value in properties of the new instance; tcs is the source that button taps
        /// and cancellation complete.
        /// </summary>
        public static DefaultDialogFragment GetInstance(string messageTitle, string messageDescription, IList<AlertAction> actions, TaskCompletionSource<AlertAction> tcs)
        {
            var dialogFragment = new DefaultDialogFragment();
            dialogFragment.MessageTitle = messageTitle;
            dialogFragment.MessageDescription = messageDescription;
            dialogFragment.Actions = actions;
            dialogFragment.Tcs = tcs;
            return dialogFragment;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            if (Actions == null)
            {
                // A dialog without actions asks to be dismissed as soon as it is created.
                DismissAllowingStateLoss();
            }
        }

        public override void OnCancel(IDialogInterface dialog)
        {
            base.OnCancel(dialog);
            // Cancellation always yields null here, even when Actions holds a Cancel-styled
            // action.
            Tcs?.TrySetResult(null);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.dialog_default_layout, container, false);
            var messageTitleTextView = view.FindViewById<TextView>(Resource.Id.messageTitleTextView);
            var messageDescriptionTextView = view.FindViewById<TextView>(Resource.Id.messageDescriptionTextView);
            var containerBtnLayout = view.FindViewById<LinearLayout>(Resource.Id.containerBtnLayout);
            messageTitleTextView.Text = MessageTitle;
            messageDescriptionTextView.Text = MessageDescription;
            // Blank or whitespace text hides its view, so a description-only dialog shows no empty
            // title gap.
            messageTitleTextView.Visibility = string.IsNullOrWhiteSpace(MessageTitle) ? ViewStates.Gone : ViewStates.Visible;
            messageDescriptionTextView.Visibility = string.IsNullOrWhiteSpace(MessageDescription) ? ViewStates.Gone : ViewStates.Visible;
            // A null Actions makes this comparison false, so null falls through to the stacked
            // branch.
            if (Actions?.Count == 2)
            {
                // The first action fills sendButton and the second fills closeButton. For [Send,
                // Close], Send sits in sendButton.
                var viewBtn = inflater.Inflate(Resource.Layout.dialog_default_horizontal_btn_layout, null, false);
                var sendButton = viewBtn.FindViewById<TextView>(Resource.Id.sendButton);
                var closeButton = viewBtn.FindViewById<TextView>(Resource.Id.closeButton);
                ApplyStyleBtn(sendButton, Actions[0]);
                ApplyStyleBtn(closeButton, Actions[1]);
                containerBtnLayout.AddView(viewBtn);
            }
            else
            {
                // A null Actions yields no buttons; the dialog is dismissed in OnCreate.
                foreach (var item in Actions ?? new List<AlertAction>())
                {
                    // Each row is inflated with no parent, so the layout_ attributes on the row's
                    // root do not apply until AddView gives it a parent.
                    var viewBtn = inflater.Inflate(Resource.Layout.dialog_default_vertical_btn_layout, null, false);
                    var messageButton = viewBtn.FindViewById<TextView>(Resource.Id.messageButton);
                    messageButton.Text = item.Title;

                    switch (item.Style)
                    {
                        case AlertActionStyle.Destructive:
                            // The stacked rows use brandDestructive for Destructive actions and
                            // textSecondaryColor for the rest. The two-button layout uses the
                            // destructive resource instead.
                            messageButton.SetTextColor(ColorUtil.GetColorFromResource(Context, Resource.Color.brandDestructive));
                            break;
                        default:
                            messageButton.SetTextColor(ColorUtil.GetColorFromResource(Context, Resource.Color.textSecondaryColor));
                            break;
                    }

                    // The click handler is attached to the whole inflated row, not just the text
                    // view, so a tap anywhere on the row selects the action.
                    viewBtn.Click += (s, e) =>
                    {
                        Tcs.TrySetResult(item);
                        item?.Handler?.Invoke(item);
                        DismissAllowingStateLoss();
                    };
                    containerBtnLayout.AddView(viewBtn);
                }
            }

            // A transparent window background means only the layout's own background is drawn
            // around the content.
            Dialog.Window.SetBackgroundDrawableResource(Android.Resource.Color.Transparent);
            return view;
        }

        /// <summary>
        /// Sets the button's title and color and wires its click to complete Tcs, run the handler
        /// and dismiss. Tcs must not be null by the time the button is tapped.
        /// </summary>
        protected void ApplyStyleBtn(TextView textView, AlertAction alertAction)
        {
            textView.Text = alertAction.Title;
            switch (alertAction.Style)
            {
                case AlertActionStyle.Destructive:
                    textView.SetTextColor(ColorUtil.GetColorFromResource(Context, Resource.Color.destructive));
                    break;
                default:
                    textView.SetTextColor(ColorUtil.GetColorFromResource(Context, Resource.Color.textSecondaryColor));
                    break;
            }

            textView.Click += (s, e) =>
            {
                Tcs.TrySetResult(alertAction);
                alertAction?.Handler?.Invoke(alertAction);
                DismissAllowingStateLoss();
            };
        }
    }
}
