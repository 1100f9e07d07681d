/*
 * Provides a bottom-sheet dialog that shows either a hosted fragment or HTML text beneath an
 * optional title header. Callers set Title, HtmlInfo, Fragment and the flags before showing;
 * OnCreateView reads them once to build the content. ShowNow commits synchronously and allows
 * state loss, and the close button and CloseFragmentAction also dismiss while allowing state loss.
 * OnDismiss runs DismissDialogAction before the base handling. ExpandBottomSheet and
 * EnableDismissByDragging act on the dialog's sheet behaviour, so the dialog must already exist.
 */
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.CardView.Widget;
using AndroidX.Fragment.App;
using CyleRa.Compete.Droid.Util;
using Google.Android.Material.BottomSheet;
using System;

namespace CyleRa.Compete.Droid.Fragments
{
    public class BaseBottomSheetXDialogFragment : BottomSheetDialogFragment
    {
        #region Properties

        public string Title { get; set; }

        public string HtmlInfo { get; set; }

        public AndroidX.Fragment.App.Fragment Fragment { get; set; }

        /// <summary>
        /// Invoked from OnDismiss on every dismissal, whichever path closed the sheet.
        /// </summary>
        public Action DismissDialogAction { get; set; }

        public bool ShowTitleSection { get; set; } = true;
        /// <summary>
        /// When false, OnCreateView clears the dim flag so the screen behind is not darkened.
        /// </summary>
        public bool FadeOutParentView { get; set; } = true;

        #endregion

        #region Constructors

        public BaseBottomSheetXDialogFragment()
        {
        }

        /// <summary>
        /// Constructor the Xamarin runtime uses when wrapping an existing Java instance.
        /// </summary>
        public BaseBottomSheetXDialogFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        #endregion

        #region Helpers

        public static BaseBottomSheetXDialogFragment GetInstance()
        {
            return new BaseBottomSheetXDialogFragment();
        }

        public bool UseTransparentBackground { get; set; } = false;

        /// <summary>
        /// Closes the sheet; handed to the hosted fragment so its own buttons can close it.
        /// </summary>
        public Action CloseFragmentAction => DismissAllowingStateLoss;

        #endregion

        #region Base Class

        /// <summary>
        /// A null manager is only logged, and nothing is shown.
        /// </summary>
        public override void ShowNow(AndroidX.Fragment.App.FragmentManager manager, string tag)
        {
            if (manager == null)
            {
                System.Console.WriteLine("FragmentManager null in ShowNow");
                return;
            }

            AndroidX.Fragment.App.FragmentTransaction ft = manager.BeginTransaction();
            ft.Add(this, tag);
            // Commits immediately even after the host has saved its state, so the sheet is added
            // before this call returns.
            ft.CommitNowAllowingStateLoss();
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Applies the app's Dialog style with the normal dialog style flag.
            SetStyle((int)DialogFragmentStyle.Normal, Resource.Style.Dialog);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.BaseBottomSheet, container, false);

            var regionHeader = view.FindViewById<FrameLayout>(Resource.Id.regionHeader);

            // Transparent mode removes the card's colour, shadows and elevation, and clears the
            // backgrounds of the two inner layouts, so only the content is visible.
            if (UseTransparentBackground)
            {
                var outerCardView = view.FindViewById<CardView>(Resource.Id.outerCardView);
                outerCardView.SetCardBackgroundColor(Color.Transparent.ToArgb());

                outerCardView.SetOutlineAmbientShadowColor(Color.Transparent);
                outerCardView.SetOutlineSpotShadowColor(Color.Transparent);
                outerCardView.Elevation = 0;
                outerCardView.CardElevation = 0;

                view.FindViewById<LinearLayout>(Resource.Id.bottomSheetLayout).SetBackgroundColor(Color.Transparent);
                view.FindViewById<FrameLayout>(Resource.Id.parentFrameLayout).SetBackgroundColor(Color.Transparent);
            }

            if (this.ShowTitleSection)
            {
                regionHeader.Visibility = ViewStates.Visible;
            }
            else
            {
                regionHeader.Visibility = ViewStates.Gone;
            }

            if (!this.FadeOutParentView)
            {
                // Null-conditional because the dialog or its window may not exist yet.
                Dialog?.Window?.ClearFlags(WindowManagerFlags.DimBehind);
            }

            var titleLabel = view.FindViewById<TextView>(Resource.Id.titleLabel);
            titleLabel.Text = this.Title;

            var closeButton = view.FindViewById<ImageView>(Resource.Id.closeButton);
            closeButton.Click += (object sender, EventArgs e) =>
            {
                this.DismissAllowingStateLoss();
            };

            var bottomSheetLayout = view.FindViewById<LinearLayout>(Resource.Id.bottomSheetLayout);
            // A hosted fragment takes precedence over HtmlInfo; if both are set, only the fragment
            // is shown, and if neither is set, the body stays empty.
            if (Fragment != null && ChildFragmentManager != null)
            {
                this.ChildFragmentManager.BeginTransaction().Replace(Resource.Id.parentFrameLayout, Fragment).CommitAllowingStateLoss();
            }
            else if (!string.IsNullOrWhiteSpace(HtmlInfo))
            {
                TextView childView = new TextView(this.Activity.ApplicationContext);

                var layoutParams = new LinearLayout.LayoutParams(
                    ViewGroup.LayoutParams.MatchParent,
                    ViewGroup.LayoutParams.WrapContent);

                // Margins are 20dp on the left and right and 10dp at the bottom, converted to
                // pixels.
                layoutParams.SetMargins(Util.GraphicsUtil.DipToPx(20), 0, Util.GraphicsUtil.DipToPx(20), Util.GraphicsUtil.DipToPx(10));
                childView.LayoutParameters = layoutParams;

                // API 24 and later use the overload that takes parsing flags, in compact mode;
                // older versions use the single-argument form.
                if (Build.VERSION.SdkInt >= BuildVersionCodes.N)
                {
                    childView.TextFormatted = Html.FromHtml(HtmlInfo, FromHtmlOptions.ModeCompact);
                }
                else
                {
                    childView.TextFormatted = Html.FromHtml(HtmlInfo);
                }

                bottomSheetLayout.AddView(childView);
            }

            // AdjustResize makes the soft keyboard resize the sheet instead of covering it.
            Dialog.Window.SetSoftInputMode(SoftInput.AdjustResize);

            return view;
        }

        public override void OnDismiss(Android.Content.IDialogInterface dialog)
        {
            // The callback runs before the base dismissal handling.
            this.DismissDialogAction?.Invoke();
            base.OnDismiss(dialog);
        }

        public virtual void ExpandBottomSheet()
        {
            (Dialog as BottomSheetDialog).Behavior.State = BottomSheetBehavior.StateExpanded;
        }

        public virtual void EnableDismissByDragging(bool draggingEnabled)
        {
            (Dialog as BottomSheetDialog).Behavior.Draggable = draggingEnabled;
        }

        #endregion
    }
}
