/*
 * Shows a dialog whose body is HTML rendered into a TextView inflated from a layout. The title,
 * HTML text, close label and link flag travel from NewInstance through the Arguments bundle to
 * OnCreate. GetBuilder then builds the dialog. The close button only dismisses the dialog, and no
 * listener is involved.
 */
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using Cylera.Mobile.Services.Common.Droid.Util;

namespace CyleRa.Mobile.AppStyle.Droid
{
    public class HtmlDialogFragment : AppCompatDialogFragment
    {
        private const string TITLE_KEY = "TITLE_KEY";
        private const string MESSAGE_KEY = "MESSAGE_KEY";
        private const string CLOSE_ACTION_KEY = "CLOSE_ACTION_KEY";
        private const string IS_LINK_CLICKABLE_KEY = "IS_LINK_CLICKABLE_KEY";


        /// <summary>
        /// Keeps the older signature and supplies the fixed label "Close".
        /// </summary>
        [System.Obsolete("Use close action text method")]
        public static HtmlDialogFragment NewInstance(string title, string message, bool isLinkClickable = true) => NewInstance(title, message, "Close", isLinkClickable);

        public static HtmlDialogFragment NewInstance(string title, string message, string closeActionText, bool isLinkClickable = true)
        {
            var fragment = new HtmlDialogFragment();
            var argsBundle = new Bundle();
            argsBundle.PutString(TITLE_KEY, title);
            argsBundle.PutString(MESSAGE_KEY, message);
            argsBundle.PutBoolean(IS_LINK_CLICKABLE_KEY, isLinkClickable);
            argsBundle.PutString(CLOSE_ACTION_KEY, closeActionText);
            fragment.Arguments = argsBundle;
            return fragment;
        }

        protected string Title { get; set; }
        protected string Message { get; set; }
        protected string CloseActionText { get; set; }
        protected bool IsLinkClickable { get; set; }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Title = Arguments.GetString(TITLE_KEY);
            Message = Arguments.GetString(MESSAGE_KEY);
            CloseActionText = Arguments.GetString(CLOSE_ACTION_KEY);
            IsLinkClickable = Arguments.GetBoolean(IS_LINK_CLICKABLE_KEY);
        }

        public override Android.App.Dialog OnCreateDialog(Bundle savedInstanceState)
            => GetBuilder(Resource.Style.SolreZoDialogTheme).Create();

        protected virtual Android.App.AlertDialog.Builder GetBuilder(int themeResId)
        {
            // The layout's root must be a TextView, because the cast result is used directly.
            var messageView = Activity.LayoutInflater.Inflate(Resource.Layout.fragment_html_dialog, null) as TextView;

            // ModeCompact separates block-level HTML elements with single line breaks.
            messageView.TextFormatted = HtmlUtil.CreateHtmlSpan(Message, FromHtmlOptions.ModeCompact);
            if (IsLinkClickable)
            {
                // LinkMovementMethod makes links tappable and still lets the text scroll;
                // otherwise the text can only scroll.
                messageView.MovementMethod = LinkMovementMethod.Instance;
            }
            else
            {
                messageView.MovementMethod = new ScrollingMovementMethod();
            }

            var builder = new Android.App.AlertDialog.Builder(Activity, themeResId)
                .SetCancelable(true)
                .SetView(messageView);

            // Null or empty values are skipped, but unlike ActionDialogFragment a whitespace-only
            // title is still shown.
            if (Title?.Length > 0)
                builder.SetTitle(Title);
            // Without a close label there is no button, but the dialog stays cancelable, so a back
            // press still closes it.
            if (CloseActionText?.Length > 0)
                builder.SetPositiveButton(CloseActionText, (a, e) => Dismiss());
            return builder;
        }
    }
}
