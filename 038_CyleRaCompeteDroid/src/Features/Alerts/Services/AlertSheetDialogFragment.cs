/*
 * Presents a list of alert actions in a Material bottom sheet and reports the user's choice
 * through the TaskCompletionSource in Tcs. The caller sets MessageTitle, Actions and Tcs before
 * showing the sheet. OnCreateView then builds one row per action with BuildActionBtn and separates
 * the rows with BuildLine dividers. The last Cancel-styled action goes into its own container
 * below the list, in bold. A tap completes Tcs with that action, runs its handler and dismisses
 * the sheet. A cancel without a tap completes Tcs with that Cancel action instead, or with null if
 * there is none.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using CyleRa.Compete.Alerts.Models;
using CyleRa.Compete.Droid.Util;
using CyleRa.Mobile.AppTheme.Droid;
using Google.Android.Material.BottomSheet;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AndroidX.Fragment.App;

namespace CyleRa.Compete.Droid.Features.Alerts.Services
{
    public class AlertSheetDialogFragment : BottomSheetDialogFragment
    {
        public const string DialogTag = "AlertSheetDialogFragment";

        public string MessageTitle { get; set; }

        public IList<AlertAction> Actions { get; set; }

        /// <summary>
        /// Completed with the tapped action, or with the last Cancel-styled action (or null) when the
        /// sheet is cancelled without a tap.
        /// </summary>
        public TaskCompletionSource<AlertAction> Tcs { get; set; }

        public static AlertSheetDialogFragment GetInstance()
        {
            var dialogFragment = new AlertSheetDialogFragment();
            return dialogFragment;
        }

        public AlertSheetDialogFragment()
        {
        }

        protected AlertSheetDialogFragment(System.IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Adds the fragment and commits at once with CommitNowAllowingStateLoss. The sheet is
        /// therefore attached when this returns, and the commit does not throw when the activity
        /// has already saved its state.
        /// </summary>
        public override void ShowNow(FragmentManager manager, string tag)
        {
            var trans = manager.BeginTransaction();
            trans.Add(this, tag);
            trans.CommitNowAllowingStateLoss();
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // SetStyle has to run before the dialog is created, and OnCreate runs before
            // OnCreateDialog, so the sheet picks up ActionSheetDialogStyle.
            SetStyle(DialogFragment.StyleNormal, Resource.Style.ActionSheetDialogStyle);
        }

        public override void OnCancel(IDialogInterface dialog)
        {
            base.OnCancel(dialog);
            // TrySetResult leaves a result already set by a tap untouched. With no Cancel-styled
            // action, or with Actions null, the result is null.
            Tcs?.TrySetResult(Actions?.LastOrDefault(x => x.Style == AlertActionStyle.Cancel));
        }

        /// <summary>
        /// Builds a full-width, 44dp row. The switch decides the final text color: Destructive
        /// actions use the destructive color resource, and every other style uses brandPrimary.
        /// </summary>
        public TextView BuildActionBtn(AlertAction item)
        {
            var textView = new TextView(Context);
            var params1 = new RelativeLayout.LayoutParams(RelativeLayout.LayoutParams.MatchParent, GraphicsUtil.DipToPx(44));
            params1.SetMargins(0, 0, 0, 0);
            textView.LayoutParameters = params1;
            textView.Text = item.Title;
            textView.SetBackgroundResource(Resource.Drawable.touch_effect_btn);
            textView.SetTextColor(DroidColors.BrandPrimary);
            textView.Gravity = GravityFlags.Center;
            textView.TextAlignment = TextAlignment.Gravity;

            switch (item.Style)
            {
                case AlertActionStyle.Destructive:
                    textView.SetTextColor(ColorUtil.GetColorFromResource(Context, Resource.Color.destructive));
                    break;
                default:
                    textView.SetTextColor(ColorUtil.GetColorFromResource(Context, Resource.Color.brandPrimary));
                    break;
            }

            textView.Click += (s, e) =>
            {
                // Tcs is completed before the handler runs and the sheet is dismissed.
                // TrySetResult keeps a second completion, from another tap or a later cancel, from
                // throwing.
                Tcs.TrySetResult(item);
                item?.Handler?.Invoke(item);
                DismissAllowingStateLoss();
            };
            return textView;
        }

        /// <summary>
        /// A full-width, 1dp silver line that separates the non-cancel rows.
        /// </summary>
        public View BuildLine()
        {
            View line = new View(Context);
            var params1 = new RelativeLayout.LayoutParams(RelativeLayout.LayoutParams.MatchParent, GraphicsUtil.DipToPx(1));
            params1.SetMargins(0, 0, 0, 0);
            line.LayoutParameters = params1;
            line.SetBackgroundColor(ColorUtil.GetColorFromResource(Context, Resource.Color.silver));
            return line;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // With no actions nothing is built: the sheet asks to be dismissed and returns no
            // view.
            if (Actions == null)
            {
                DismissAllowingStateLoss();
                return null;
            }

            var view = inflater.Inflate(Resource.Layout.dialog_action_sheet_layout, container, false);
            var containerCancelActionLayout = view.FindViewById<LinearLayout>(Resource.Id.containerCancelActionLayout);
            var containerActionLayout = view.FindViewById<LinearLayout>(Resource.Id.containerActionLayout);
            var titleTextView = view.FindViewById<TextView>(Resource.Id.titleTextView);
            var dotLineView = view.FindViewById<View>(Resource.Id.dotLineView);
            // The title and the dotted line under it appear only for a non-blank title, so an
            // empty or whitespace title hides both.
            var isActionTitleVisible = !string.IsNullOrWhiteSpace(MessageTitle);
            titleTextView.Visibility = isActionTitleVisible ? ViewStates.Visible : ViewStates.Gone;
            dotLineView.Visibility = isActionTitleVisible ? ViewStates.Visible : ViewStates.Gone;

            if (isActionTitleVisible)
            {
                titleTextView.Text = MessageTitle;
            }

            // Only the last Cancel-styled action is pulled out. For [Save, Cancel A, Delete,
            // Cancel B], cancel is B, and Save, Cancel A and Delete stay in the main list in
            // order.
            var cancel = Actions.LastOrDefault(x => x.Style == AlertActionStyle.Cancel);

            var list = Actions.Where(x => x != cancel).ToList();

            for (int i = 0; i < list.Count; i++)
            {
                var item = list[i];
                var textView = BuildActionBtn(item);

                containerActionLayout.AddView(textView);

                // Dividers go only between rows, so three rows get two lines and a single row gets
                // none.
                if (i < list.Count - 1)
                {
                    containerActionLayout.AddView(BuildLine());
                }
            }

            if (cancel != null)
            {
                var textView = BuildActionBtn(cancel);
                // These layout params replace the ones from BuildActionBtn to add a 10dp top
                // margin that sets the cancel row apart from the list above it.
                var params1 = new RelativeLayout.LayoutParams(RelativeLayout.LayoutParams.MatchParent, GraphicsUtil.DipToPx(44));
                params1.SetMargins(0, GraphicsUtil.DipToPx(10), 0, 0);
                textView.LayoutParameters = params1;
                textView.SetTypeface(textView.Typeface, Android.Graphics.TypefaceStyle.Bold);
                containerCancelActionLayout.AddView(textView);
            }
            return view;
        }
    }
}
