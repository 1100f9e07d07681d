/*
 * Shows an information panel about the handicap index inside a bottom sheet.
 * ShowHandicapIndexInfoBottomSheet creates the sheet, hides its title, hosts a new instance of
 * this fragment and gives that fragment a reference back to the sheet, so Close can reach it. The
 * optional completion handler becomes the sheet's dismiss action. When the fragment's view is
 * created, SetupView wires the close and homepage buttons, sets the logo and fills two HTML texts,
 * whose in-text links open the connected accounts screen.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Features.Settings;
using CyleRa.Compete.Droid.Fragments;
using CyleRa.Compete.Util;
using CyleRa.Compete.Droid.Util;

namespace CyleRa.Compete.Droid.Features.HandicapLinking
{
    public class HandicapIndexInfoFragment : BaseXFragment
    {
        /// <summary>
        /// Set only by ShowHandicapIndexInfoBottomSheet; Close dereferences it, so it must be
        /// assigned before the close button is tapped.
        /// </summary>
        protected BaseBottomSheetXDialogFragment BottomSheet { get; set; }
        protected Button CloseBtn { get; set; }
        protected Button HomepageBtn { get; set; }
        protected ImageView ProviderLogo { get; set; }
        protected TextView HeaderText { get; set; }
        protected TextView InfoText { get; set; }

        public static void ShowHandicapIndexInfoBottomSheet(AndroidX.Fragment.App.FragmentManager fragmentManager,
             Action onCompletionHandler = null)
        {
            var bottomSheet = BaseBottomSheetXDialogFragment.GetInstance();
            bottomSheet.ShowTitleSection = false;
            bottomSheet.Fragment = new HandicapIndexInfoFragment() { BottomSheet = bottomSheet };
            // onCompletionHandler defaults to null, in which case no dismiss callback is assigned.
            bottomSheet.DismissDialogAction = onCompletionHandler;
            // ShowNow runs the fragment transaction immediately rather than queuing it, so the
            // sheet is attached when this method returns.
            bottomSheet.ShowNow(fragmentManager, nameof(HandicapIndexInfoFragment));
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // attachToRoot is false because the fragment manager attaches the returned view to the
            // container itself.
            View view = inflater.Inflate(Resource.Layout.fragment_handicap_index_info, container, false);

            SetupView(view);

            return view;
        }

        protected virtual void SetupView(View view)
        {
            CloseBtn = view.FindViewById<Button>(Resource.Id.closeBtn);
            CloseBtn.Click += Close;

            HomepageBtn = view.FindViewById<Button>(Resource.Id.openHomepageBtn);
            HomepageBtn.Click += OpenLinkedHandicapHomePage;
            HomepageBtn.Text = TextResource.ViewHandicapHomepage;
            ThemingUtil.ApplyStyle(HomepageBtn, ControlStyle.SmallPrimary, TextStyle.Semibold);

            ProviderLogo = view.FindViewById<ImageView>(Resource.Id.providerLogo);
            ProviderLogo.SetImageResource(Resource.Drawable.logo_handicap_index_small);

            HeaderText = view.FindViewById<TextView>(Resource.Id.headerText);
            HeaderText.SetHtmlText(TextResource.AboutHandicapIndexSup);

            InfoText = view.FindViewById<TextView>(Resource.Id.infoText);
            InfoText.SetHtmlText(TextResource.HandicapIndexInfoHTML);
            // Every link tapped in the info text goes to the same callback, which opens the
            // connected accounts screen.
            InfoText.MovementMethod = new InAppLinkMovementMethod(OpenLinkedAccountsPage);
        }

        /// <summary>
        /// Both link arguments are ignored, so the target is the same whichever link was tapped.
        /// </summary>
        protected virtual void OpenLinkedAccountsPage(string arg1, string arg2)
        {
            ConnectedAccountsActivity.Show(Context);
        }

        protected virtual void Close(object sender, EventArgs e)
        {
            // The null-conditional call means that, if the sheet has no close action set, tapping
            // the button does nothing.
            BottomSheet.CloseFragmentAction?.Invoke();
        }

        protected virtual void OpenLinkedHandicapHomePage(object sender, EventArgs e)
        {
            LinkedHandicapHomeActivity.Show(Context);
        }
    }
}
