/*
 * Shows a bottom sheet holding plain text, styles status bar and toolbar with the brand color, and
 * adds the consent script to a list of web view scripts. TextFragment is the padded text view
 * placed in that sheet.
 */
using Android.Content;
using AndroidX.AppCompat.Widget;
using AndroidX.Fragment.App;
using CyleRa.Business.Common.WebView.SolviTro;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.Checkout.Droid.Util;
using CyleRa.Droid.Views;
using CyleRa.Mobile.AppTheme.Droid;
using System.Collections.Generic;

namespace CyleRa.Droid.Util
{
    public static class FragmentUtil
    {
        public static void ShowSimpleBottomSheet(this FragmentManager manager, string title, string description)
        {
            // A null title or description becomes empty text rather than reaching the sheet.
            if (title == null)
                title = string.Empty;
            if (description == null)
                description = string.Empty;

            var sheetFragment = Views.BaseBottomSheetDialogFragment.GetInstance();
            sheetFragment.Title = title;

            sheetFragment.Fragment = new TextFragment(description);
            // ShowNow commits at once under the TextFragment tag.
            sheetFragment.ShowNow(manager, "TextFragment");

        }

        public static void SetPrimaryStylesWithToolBar(Toolbar toolbar, Context context)
        {
            // Same steps as ActivityUtil.SetPrimaryStylesWithToolBar: a non-null context must be
            // an Activity.
            if (context != null)
                ((Android.App.Activity)context).SetStatusBarColor(DroidColors.BrandPrimary);
            if (toolbar != null)
                toolbar.SetBackgroundColor(DroidColors.BrandPrimary);
        }
        public static void AddSolviTroScript(this IList<string> scripts)
        {
            if (scripts == null)
                scripts = new List<string>();
            var oTExternalConsent = new OTExternalConsent();
            oTExternalConsent.Initialize();
            var script = oTExternalConsent.GetJSConsentForWebview();
            // Only a non-blank script is added, with a javascript: prefix.
            if (!string.IsNullOrWhiteSpace(script))
            {
                scripts.Add("javascript:" + script);
            }

        }

    }
    public class TextFragment : Fragment
    {
        protected string text;
        public TextFragment(string text)
        {
            this.text = text;
        }

        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            // 20 is converted with the fragment's resources; padding goes on left, right and
            // bottom but not top.
            var padding = DisplayMetricsUtil.DipToPx(Resources, 20);
            var textView = new Android.Widget.TextView(Context) { Text = text };
            textView.SetPadding(padding, 0, padding, padding);
            return textView;
        }
    }

}
