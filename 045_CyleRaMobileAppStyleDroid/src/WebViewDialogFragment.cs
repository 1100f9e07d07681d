/*
 * Variant of ActionDialogFragment that renders the message as HTML in a WebView instead of plain
 * text; the arguments, buttons, modality and listener all come from the base class.
 */
using System.Text;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Webkit;

namespace CyleRa.Mobile.AppStyle.Droid
{
    public class WebViewDialogFragment : ActionDialogFragment
    {
        /// <summary>
        /// The new modifier hides the base factory so this one returns the subclass; it builds the
        /// same bundle through GetArguments.
        /// </summary>
        public static new WebViewDialogFragment NewInstance(string title, string message, int dialogCode, string positiveActionText, string negativeActionText = "", bool isModal = false)
           => new WebViewDialogFragment { Arguments = GetArguments(title, message, dialogCode, positiveActionText, negativeActionText, isModal) };

        protected override void SetMessage(Android.App.AlertDialog.Builder builder, string message)
        {
            // The WebView is created with the activity and becomes the dialog's content view.
            var webView = new WebView(Activity);
            builder.SetView(webView);
            var settings = webView.Settings;
            // NoCache makes the WebView load content without using its cache.
            settings.CacheMode = CacheModes.NoCache;
            settings.LoadWithOverviewMode = true;
            // With wide viewport off, the page is laid out to the WebView's own width.
            settings.UseWideViewPort = false;
            // The message is sent base64 encoded so characters such as '#' or '%' aren't read as
            // URL syntax; UTF-8 encoding keeps non-ASCII characters intact.
            var encodedHtml = Base64.EncodeToString(Encoding.UTF8.GetBytes(message), Base64Flags.NoPadding);
            webView.LoadData(encodedHtml, "text/html; charset=utf-8", "base64");
        }
    }
}
