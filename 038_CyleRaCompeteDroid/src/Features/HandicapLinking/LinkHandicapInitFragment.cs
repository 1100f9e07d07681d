/*
 * Runs a three-step handicap-linking flow inside a bottom sheet: a prompt, a form for a handicap
 * ID and email, and an email-check confirmation. The static entry builds the sheet and links it
 * with this fragment, and OnCreateView binds every control before LinkHandicapInitViewModel
 * initializes. Acting as the view model's view manager, the fragment forwards submit and
 * purchase-link taps to it and receives ShowConfirmation, ShowError, OpenUrl and IsBusy back. Only
 * one step is visible at a time, and steps are switched by toggling layout visibility.
 */
using System;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Fragments;
using CyleRa.Compete.Droid.Features.WebView;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Features.HandicapLinking;
using CyleRa.Compete.Services.Analytics.Util;
using CyleRa.Compete.Util;
using Google.Android.Material.TextField;

namespace CyleRa.Compete.Droid.Features.HandicapLinking
{
    public class LinkHandicapInitFragment : BaseXFragment, ILinkHandicapInitViewManager
    {
        /// <summary>
        /// Set by ShowLinkHandicapInitBottomSheet; Close, StartBtnClick and ShowConfirmation all
        /// use it directly, so the fragment must be shown through that method.
        /// </summary>
        protected BaseBottomSheetXDialogFragment BottomSheet { get; set; }
        protected LinkHandicapInitViewModel ViewModel { get; set; }

        protected Button CloseBtn { get; set; }

        protected LinearLayout PromptLayout { get; set; }
        protected ImageView NewBadge { get; set; }
        protected ImageView ProviderLogo { get; set; }
        protected TextView PromptText { get; set; }
        protected Button StartBtn { get; set; }

        protected ScrollView FormScrollView { get; set; }
        protected LinearLayout FormLayout { get; set; }
        protected ImageView FormProviderLogo { get; set; }
        protected TextView FormTitle { get; set; }
        protected TextView FormSubtitle { get; set; }
        protected Button FormSubmitBtn { get; set; }
        public TextInputEditText IndexIDEditText { get; set; }
        public TextInputLayout IndexIDTextInputLayout { get; set; }
        public TextInputEditText EmailEditText { get; set; }
        public TextInputLayout EmailTextInputLayout { get; set; }
        public TextView FooterTitle { get; set; }
        public ImageView PurchaseHandicapIndexImage { get; set; }

        public TextView GetHandicapText { get; set; }

        public LinearLayout ConfirmationLayout { get; set; }
        public ImageView ConfirmationLogo { get; set; }
        public ImageView CheckMailIcon { get; set; }
        public ImageView VerifiedIcon { get; set; }
        public TextView ConfirmationTitle { get; set; }
        public TextView MailTextView { get; set; }
        public TextView VerifiedTextView { get; set; }

        public static void ShowLinkHandicapInitBottomSheet(FragmentManager fragmentManager, Action onCompletionHandler = null)
        {
            // The fragment and the sheet each hold a reference to the other: the sheet displays
            // the fragment, and the fragment drives the sheet's expand, drag and close behaviour.
            var bottomSheet = BaseBottomSheetXDialogFragment.GetInstance();
            bottomSheet.ShowTitleSection = false;
            LinkHandicapInitFragment prompt = new LinkHandicapInitFragment();
            prompt.BottomSheet = bottomSheet;
            bottomSheet.Fragment = prompt;
            // The caller's completion handler goes to the sheet as its dismiss action; this
            // fragment does not keep it.
            bottomSheet.DismissDialogAction = onCompletionHandler;
            // ShowNow shows the sheet synchronously, with the class name as the fragment tag.
            bottomSheet.ShowNow(fragmentManager, nameof(LinkHandicapInitFragment));
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_link_handicap_init, container, false);
            // The view model is created before SetupView but initialized only after it, so any
            // view-manager call made during Initialize finds the controls already bound.
            ViewModel = CreateViewModel();
            SetupView(view);
            ViewModel.Initialize();
            // The screen is logged to analytics each time the view is created, after the view
            // model has initialized.
            Analytics.SetScreen(this, "Handicap Linking Form");
            return view;
        }

        protected virtual LinkHandicapInitViewModel CreateViewModel()
        {
            return new LinkHandicapInitViewModel(this);
        }

        public virtual void SetupView(View view)
        {
            // X Button
            CloseBtn = view.FindViewById<Button>(Resource.Id.xBtn);
            // Binds the (sender, EventArgs) overload, which in turn calls the public parameterless
            // Close.
            CloseBtn.Click += Close;

            PromptLayout = view.FindViewById<LinearLayout>(Resource.Id.promptLayout);
            NewBadge = view.FindViewById<ImageView>(Resource.Id.newBadge);
            NewBadge.SetImageResource(Resource.Drawable.Generic_NewBadge);
            ProviderLogo = view.FindViewById<ImageView>(Resource.Id.providerLogo);
            // The same integration logo is set on the header of each of the three steps.
            ProviderLogo.SetImageResource(Resource.Drawable._2023_IntegrationPromptLogo);
            PromptText = view.FindViewById<TextView>(Resource.Id.promptText);
            PromptText.Text = "Link your Handicap Index® to your Compete account and start posting scores.";
            StartBtn = view.FindViewById<Button>(Resource.Id.startBtn);
            StartBtn.Text = "Get Started";
            ThemingUtil.ApplyStyle(StartBtn, default(ControlStyle), TextStyle.Big);
            StartBtn.Click += StartBtnClick;

            FormScrollView = view.FindViewById<ScrollView>(Resource.Id.formScrollView);
            // The form and confirmation start hidden, so only the prompt shows until Get Started
            // is tapped.
            FormScrollView.Visibility = ViewStates.Gone;
            FormLayout = view.FindViewById<LinearLayout>(Resource.Id.formLayout);
            FormLayout.Visibility = ViewStates.Gone;
            FormProviderLogo = view.FindViewById<ImageView>(Resource.Id.formProviderLogo);
            FormProviderLogo.SetImageResource(Resource.Drawable._2023_IntegrationPromptLogo);
            FormTitle = view.FindViewById<TextView>(Resource.Id.formTitle);
            FormTitle.SetHtmlText("Link Your Handicap Index<sup><small>®</small></sup>");
            FormSubtitle = view.FindViewById<TextView>(Resource.Id.formSubtitle);
            FormSubtitle.Text = "Synchronize all your scores with the USGA database and the World Handicap System™.";
            FormSubmitBtn = view.FindViewById<Button>(Resource.Id.formSubmitBtn);
            FormSubmitBtn.SetHtmlText("Link Handicap Index");
            // The submit button starts disabled and styled to match; FormEditedEvent enables it
            // once both fields hold text.
            ThemingUtil.ApplyStyle(FormSubmitBtn, ControlStyle.PrimaryDisabled, TextStyle.Big);
            FormSubmitBtn.Enabled = false;
            FormSubmitBtn.Click += FormSubmitClick;

            IndexIDEditText = view.FindViewById<TextInputEditText>(Resource.Id.indexIDEditText);
            IndexIDEditText.TextChanged += FormEditedEvent;
            // ClassNumber brings up a numeric keyboard for the handicap ID.
            IndexIDEditText.InputType = InputTypes.ClassNumber;
            IndexIDTextInputLayout = view.FindViewById<TextInputLayout>(Resource.Id.indexIDTextInputLayout);
            IndexIDTextInputLayout.Hint = "Handicap ID (e.g., GHIN #)";

            EmailEditText = view.FindViewById<TextInputEditText>(Resource.Id.emailEditText);
            EmailEditText.TextChanged += FormEditedEvent;
            EmailTextInputLayout = view.FindViewById<TextInputLayout>(Resource.Id.emailTextInputLayout);
            EmailTextInputLayout.Hint = "Email Address";
            EmailTextInputLayout.HelperText = "Use the email registered to your Handicap Index, which may be different from your Compete account email.";
            FooterTitle = view.FindViewById<TextView>(Resource.Id.footerTitle);
            FooterTitle.SetHtmlText(TextResource.LinkHandicapFooterTitle);

            PurchaseHandicapIndexImage = view.FindViewById<ImageView>(Resource.Id.purchaseHandicapIndexImage);
            PurchaseHandicapIndexImage.SetImageResource(Resource.Drawable._2023_IntegrationGetHandicapButton);
            PurchaseHandicapIndexImage.Click += OnPurchaseHandicapImageClick;

            ConfirmationLayout = view.FindViewById<LinearLayout>(Resource.Id.confirmationLayout);
            ConfirmationLayout.Visibility = ViewStates.Gone;
            ConfirmationLogo = view.FindViewById<ImageView>(Resource.Id.confirmationLogo);
            ConfirmationLogo.SetImageResource(Resource.Drawable._2023_IntegrationPromptLogo);
            ConfirmationTitle = view.FindViewById<TextView>(Resource.Id.confirmationTitle);
            ConfirmationTitle.SetHtmlText("Almost there!\nCheck your email now to finish linking your Handicap Index<sup><small>®</small></sup>.");
            CheckMailIcon = view.FindViewById<ImageView>(Resource.Id.checkMailIcon);
            CheckMailIcon.SetImageResource(Resource.Drawable.Shared_ConfirmationEmail);
            VerifiedIcon = view.FindViewById<ImageView>(Resource.Id.verifiedIcon);
            VerifiedIcon.SetImageResource(Resource.Drawable.Generic_VerifiedBadge);
            MailTextView = view.FindViewById<TextView>(Resource.Id.mailTextView);
            MailTextView.Text = "Check your email for a request to verify Golfer Product Access at the email address you provided.";
            VerifiedTextView = view.FindViewById<TextView>(Resource.Id.verifiedTextView);
            VerifiedTextView.Text = "After verifying your email, your Compete account will be linked to your Handicap Index.";
        }

        public override void OnResume()
        {
            base.OnResume();
            ActivityUtil.CheckHardResetFromPermissionsChange(Activity);
            ActivityUtil.CheckRequestLocationResult(Context);
        }

        protected virtual void Close(object sender, EventArgs e)
        {
            Close();
        }

        public virtual void Close()
        {
            // Does nothing if the sheet has no close action set.
            BottomSheet.CloseFragmentAction?.Invoke();
        }

        protected virtual void FormEditedEvent(object sender, Android.Text.TextChangedEventArgs e)
        {
            bool enabled = !string.IsNullOrWhiteSpace(EmailEditText.Text) && !string.IsNullOrWhiteSpace(IndexIDEditText.Text);
            // The style is reapplied only when the enabled state flips, not on every keystroke.
            if (FormSubmitBtn.Enabled != enabled)
            {
                FormSubmitBtn.Enabled = enabled;
                ThemingUtil.ApplyStyle(FormSubmitBtn, enabled ? ControlStyle.Primary : ControlStyle.PrimaryDisabled, TextStyle.Big);
            }

            // Any edit to either field clears a shown email error.
            if (!string.IsNullOrWhiteSpace(EmailTextInputLayout.Error))
            {
                EmailTextInputLayout.Error = null;
            }
        }

        protected virtual void FormSubmitClick(object sender, EventArgs e)
        {
            HideKeyboard();

            // Clear errors
            if (!string.IsNullOrWhiteSpace(EmailTextInputLayout.Error))
            {
                EmailTextInputLayout.Error = null;
            }

            // Link
            ViewModel?.LinkYourHandicapIndexButtonClick(IndexIDEditText.Text, EmailEditText.Text);
        }

        protected virtual void StartBtnClick(object sender, EventArgs e)
        {
            // Moving to the form expands the sheet and turns off drag-to-dismiss, so a swipe
            // cannot close the sheet while the form is open.
            BottomSheet.ExpandBottomSheet();
            BottomSheet.EnableDismissByDragging(false);
            // Hiding the prompt and showing both the form layout and its scroll container is what
            // switches the step; both must be made visible.
            PromptLayout.Visibility = ViewStates.Gone;
            FormLayout.Visibility = ViewStates.Visible;
            FormScrollView.Visibility = ViewStates.Visible;
        }

        public void ShowConfirmation()
        {
            // Drag-to-dismiss, turned off for the form, is allowed again once the confirmation
            // shows.
            BottomSheet.EnableDismissByDragging(true);
            FormLayout.Visibility = ViewStates.Gone;
            FormScrollView.Visibility = ViewStates.Gone;
            ConfirmationLayout.Visibility = ViewStates.Visible;
        }

        public virtual void OnPurchaseHandicapImageClick(object sender, EventArgs e)
        {
            // The view model chooses the URL; OpenUrl is the view-manager entry that displays a
            // title and URL in CompeteWebViewFragment.
            ViewModel?.OpenPurchaseHandicapIndexUrl();
        }

        public virtual void OpenUrl(string title, string url)
        {
            CompeteWebViewFragment.Show(Context, title, url);
        }

        public void ShowError(string error)
        {
            // Every error is shown under the email field whatever its cause; the next edit or
            // submit clears it.
            EmailTextInputLayout.Error = error;
        }

        public void IsBusy(bool showSpinner)
        {
            // Shows or hides the shared busy spinner dialog on the host activity.
            IsBusySpinnerXDialogFragment.IsBusy(Activity, showSpinner);
        }
    }
}
