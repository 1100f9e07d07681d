/*
 * Drives the gift certificate details screen: it shows the card image, name and course, offers
 * three preset amounts or a custom one, collects recipient, message and delivery date, then checks
 * the entries and moves on to checkout. Setup runs in order: OnCreate builds a
 * GiftCertificateDetailsViewModel with this fragment as its view manager, OnCreateView finds the
 * views, starts the view model's loading and fills the labels, and OnViewCreated styles them and
 * marks the view model's active tier. Click and focus handlers exist only between OnResume and
 * OnPause. The view model reports back through SetActivePriceTier, OnDeliveryDateUpdated,
 * OnFacilitySummaryUpdated and OnPurchasePreconditionFail, and the fragment reads its formatted
 * prices back after each change.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.CardView.Widget;
using AndroidX.Core.Content;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using FFImageLoading;
using CyleRa.Business;
using CyleRa.Business.OnlineStore.Services.GiftCertificate;
using CyleRa.Checkout.Droid.ViewHolders;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Model;
using CyleRa.Checkout.Service.Util;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.Droid.Base;
using CyleRa.CoursePlay.Service;
using CyleRa.Droid.Util;
using Cylera.Mobile.TeetimeResult.Droid.Views.Utils;
using CyleRa.Mobile.AppStyle.Droid;
using CyleRa.Business.Common;
using CyleRa.Business.OnlineStore.ViewManagers.GiftCertificate;
using CyleRa.Business.OnlineStore.ViewModels.GiftCertificate;
using CyleRa.Business.OnlineStore.ViewModels.GiftCertificate.Details;
using CyleRa.Business.Resources;

namespace CyleRa.Droid.OnlineStore.Fragments.GiftCertificates
{
    public class GiftCertificateDetailsFragment : BaseFragment, IDatePickerProvider, IGiftCertificateDetailsViewManager
    {
        /// <summary>
        /// Set only by the constructor with arguments; a null certificate turns every lifecycle
        /// method into the empty path that ends with OnResume popping the back stack.
        /// </summary>
        protected GiftCertificatesViewModel _giftCertificatesViewModel;
        protected GiftCertificateInfoViewModel _giftCertificateInfoViewModel;

        private TextView giftCardNameTextView;
        private TextView courseName;
        private TextView giftCard25;
        private TextView giftCard50;
        private TextView giftCard100;
        private TextView datePicker;
        private TextView valueTextView;
        private TextView totalValue;
        private TextView giftCardValueLabel;
        private TextView deliveryDetails;
        private TextView recipientNameLabel;
        private TextView recipientEmailLabel;
        private TextView giftMessageLabel;
        private TextView giftDeliverydateLabel;
        private TextView giftTotal;
        private TextView ratingValue;
        private ImageView imageView;
        private EditText giftOtherAmount;
        private EditText recipientEmail;
        private EditText recipientName;
        private EditText message;
        /// <summary>
        /// Order matters: SetSelectedAmount casts an entry's position to GiftCertificatePriceTier,
        /// so index 0 to 3 must line up with the enum's numeric values.
        /// </summary>
        private List<View> amounts;
        private InputMethodManager imm;
        private FacilityInfoReviewsViewHolder _facilityInfo;
        private Button continueToPurchaseButton;
        private LinearLayout cardImageContainer;
        private GiftCertificateDetailsViewModel _viewModel;
        private ICyleRaFacilityService _facilityService;

        /// <summary>
        /// The date picker opens on the chosen delivery date, or on today when none is chosen yet
        /// or the view model does not exist.
        /// </summary>
        public DateTime InitDatetime => _viewModel?.ActiveDeliveryDate ?? DateTime.Today;

        public int YearsInAdvance => 1;

        protected string ActionDialogTag { get; set; } = "ActionDialogTag";

        /// <summary>
        /// Lets the system recreate the fragment; such an instance has no certificate or service.
        /// </summary>
        public GiftCertificateDetailsFragment()
        {
        }

        /// <summary>
        /// Only the facility service is checked for null; a null certificate is allowed and leads
        /// to the empty-fragment path.
        /// </summary>
        public GiftCertificateDetailsFragment(ICyleRaFacilityService facilityService, GiftCertificateInfoViewModel giftCertificateInfoViewModel, GiftCertificatesViewModel giftCertificatesViewModel)
        {
            _facilityService = facilityService ?? throw new ArgumentNullException(nameof(facilityService));
            _giftCertificatesViewModel = giftCertificatesViewModel;
            _giftCertificateInfoViewModel = giftCertificateInfoViewModel;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // A fragment the system recreated has no certificate; it shows no view and OnResume
            // takes it off the screen.
            if (_giftCertificateInfoViewModel == null)
                return;

            // Keeps an existing view model if OnCreate runs again on the same instance, so its
            // tier and date are not reset.
            if (_viewModel == null)
            {
                _viewModel = new GiftCertificateDetailsViewModel(_facilityService, this, Locator.Get<GiftCertificateCheckoutManager>());
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            if (_giftCertificateInfoViewModel == null)
                return null;
            var view = inflater.Inflate(global::CyleRa.Droid.Resource.Layout.fragment_GiftCertificateDetails, container, false);

            // The course rating block is its own layout placed into the card; the view holder
            // wrapping it is what OnFacilitySummaryUpdated fills.
            View itemView = inflater.Inflate(global::CyleRa.Droid.Resource.Layout.CourseInfoReviewView, container, false);
            _facilityInfo = new FacilityInfoReviewsViewHolder(itemView);
            CardView cardView = view.FindViewById<CardView>(Resource.Id.cardView);
            cardView.AddView(itemView);

            giftCardNameTextView = view.FindViewById<TextView>(Resource.Id.giftCardNameTextView);
            courseName = view.FindViewById<TextView>(Resource.Id.courseName);
            giftCard25 = view.FindViewById<TextView>(Resource.Id.giftCard25);
            giftCard50 = view.FindViewById<TextView>(Resource.Id.giftCard50);
            giftCard100 = view.FindViewById<TextView>(Resource.Id.giftCard100);
            datePicker = view.FindViewById<TextView>(Resource.Id.datePicker);
            totalValue = view.FindViewById<TextView>(Resource.Id.totalValue);
            valueTextView = view.FindViewById<TextView>(Resource.Id.value);
            imageView = view.FindViewById<ImageView>(Resource.Id.giftCardTileImageView);
            giftOtherAmount = view.FindViewById<EditText>(Resource.Id.giftOtherAmount);
            continueToPurchaseButton = view.FindViewById<Button>(Resource.Id.btnContinueToPurchase);
            cardImageContainer = view.FindViewById<LinearLayout>(Resource.Id.giftCardImageView);
            giftCardValueLabel = view.FindViewById<TextView>(Resource.Id.giftCardValueLabel);
            deliveryDetails = view.FindViewById<TextView>(Resource.Id.deliveryDetailsTitle);
            recipientNameLabel = view.FindViewById<TextView>(Resource.Id.recipientNameLabel);
            recipientEmailLabel = view.FindViewById<TextView>(Resource.Id.recipientEmailLabel);
            giftMessageLabel = view.FindViewById<TextView>(Resource.Id.giftMessageLabel);
            giftDeliverydateLabel = view.FindViewById<TextView>(Resource.Id.giftDeliverydateLabel);
            giftTotal = view.FindViewById<TextView>(Resource.Id.giftTotal);
            recipientEmail = view.FindViewById<EditText>(Resource.Id.recipientEmail);
            recipientName = view.FindViewById<EditText>(Resource.Id.recipientName);
            message = view.FindViewById<EditText>(Resource.Id.message);
            ratingValue = view.FindViewById<TextView>(Resource.Id.ratingValue);

            amounts = new List<View>()
            {
                giftCard25,
                giftCard50,
                giftCard100,
                giftOtherAmount,
            };

            // Kept so the keyboard can be hidden when focus leaves the custom amount field.
            imm = (InputMethodManager)Activity.GetSystemService(Context.InputMethodService);

            // Not awaited: SetData below runs with whatever tier titles the view model has now,
            // and later results arrive through the view-manager callbacks. All view fields must be
            // found before this point, because SetData writes to them.
            _viewModel.InitializeAsync(_giftCertificateInfoViewModel.FacilityId);
            SetData(_giftCertificateInfoViewModel);
            
            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // Runs after SetData, so the tier highlight and the custom amount text from
            // SetSelectedTier are not overwritten by the default labels.
            SetStyles();
            SetSelectedTier();
        }

        public override void OnResume()
        {
            base.OnResume();
            // Without its certificate the fragment leaves for the screen under it.
            if (_giftCertificateInfoViewModel == null)
            {
                FragmentManager.PopBackStack();
                return;
            }
            (Activity as OnlineStoreActivity).SetScreenTitle(CourseAppsResources.GiftCertificateDetails);

            // Handlers are added here and removed in OnPause in matching pairs, so a fragment that
            // resumes again never gets doubled handlers.
            giftCard25.Click += AmountClick;
            giftCard50.Click += AmountClick;
            giftCard100.Click += AmountClick;
            giftOtherAmount.FocusChange += GiftOtherAmount_FocusChange;
            datePicker.Click += DateTextView_Click;
            continueToPurchaseButton.Click += ContinueToPurchase;
        }

        public override void OnPause()
        {
            base.OnPause();
            if (_giftCertificateInfoViewModel == null)
                return;
            
            giftCard25.Click -= AmountClick;
            giftCard50.Click -= AmountClick;
            giftCard100.Click -= AmountClick;
            giftOtherAmount.FocusChange -= GiftOtherAmount_FocusChange;
            datePicker.Click -= DateTextView_Click;
            continueToPurchaseButton.Click -= ContinueToPurchase;
        }

        /// <summary>
        /// Fills every label from the certificate and the view model; both total labels start at
        /// the first tier's title until a tier is chosen.
        /// </summary>
        public void SetData(GiftCertificateInfoViewModel info)
        {
            // The placeholder shows until the URL loads; load errors are only written to the
            // console.
            imageView.SetImageResource(Resource.Drawable.no_image);
            ImageService.Instance.LoadUrl(info.ImageUrl).Error(ex =>
            {
                System.Console.WriteLine(ex);
            }).Into(imageView);
            giftCardNameTextView.Text = info.Name;
            courseName.Text = info.CourseName;
            giftCard25.Text = _viewModel.Price1TierTitleFormatted;
            giftCard50.Text = _viewModel.Price2TierTitleFormatted;
            giftCard100.Text = _viewModel.Price3TierTitleFormatted;
            giftOtherAmount.Text = CourseAppsResources.GiftCertificateCardOtherValues;
            totalValue.Text = _viewModel.Price1TierTitleFormatted;
            valueTextView.Text = _viewModel.Price1TierTitleFormatted;
            giftCardValueLabel.Text = CourseAppsResources.GiftCertificateCardValueLabel;
            deliveryDetails.Text = CourseAppsResources.GiftCertificateDeliveryDetailsTitle;
            recipientNameLabel.Text = CourseAppsResources.GiftCertificateDeliveryDetailsRecipientName;
            recipientEmailLabel.Text = CourseAppsResources.GiftCertificateDeliveryDetailsRecipientEmail;
            giftMessageLabel.Text = CourseAppsResources.GiftCertificateMessageTitle;
            giftDeliverydateLabel.Text = CourseAppsResources.GiftCertificateDeliveryDateTitle;
            giftTotal.Text = CourseAppsResources.GiftCertificateTotalLabel;   
            // GetPurchaseInfo compares the text against this same placeholder string to tell that
            // no date was chosen.
            datePicker.Text = _viewModel?.ActiveDeliveryDate == null ? CourseAppsResources.GiftCertificateDeliveryDatePlaceholder : _viewModel?.ActiveDeliveryDateFormatted;
            recipientEmail.Hint = CourseAppsResources.FormFieldRequiredLabel;
            recipientName.Hint = CourseAppsResources.FormFieldRequiredLabel;
            message.Hint = CourseAppsResources.FormFieldOptionalLabel;
            continueToPurchaseButton.Text = CourseAppsResources.OnlineStoreMembershipDetailsContinueToPurchase;
        }

        private void SetStyles()
        {
            _facilityInfo.ItemView.FindViewById<RatingBar>(Resource.Id.ratingAverageRatingBar).SetPrimaryStyle();

            _facilityInfo.ItemView.FindViewById<TextView>(Resource.Id.reviewCount).SetPrimaryStyleWithoutBackground();

            valueTextView.SetLinkStyle();
            continueToPurchaseButton.SetPrimaryStyleAsButton();

            var drawableImg = ContextCompat.GetDrawable(Context, Resource.Drawable.calendar);
            // SetCompoundDrawables draws nothing unless bounds are set, so the calendar icon gets
            // a 50 by 50 pixel box and sits at the end of the date field.
            drawableImg.SetBounds(0, 0, 50, 50);
            datePicker.SetCompoundDrawables(null, null, drawableImg, null);
            SetContainerStyle(cardImageContainer);
        }

        private void SetContainerStyle(View view)
        {
            // A rounded rectangle with a 2 pixel gray border and corner radius 15 around the card
            // image.
            GradientDrawable shape = new GradientDrawable();
            shape.SetShape(ShapeType.Rectangle);
            shape.SetStroke(2, Color.Gray);
            shape.SetCornerRadius(15);
            view.Background = shape;
        }

        private void DateTextView_Click(object sender, EventArgs e)
        {
            DatePickerFragment.Show(this);
        }

        public void OnDateSelected(DateTime date)
        {
            // The date label is not changed here; OnDeliveryDateUpdated writes it.
            _viewModel.SetSearchDate(date);
        }

        public void SetActivePriceTier(GiftCertificatePriceTier cardValue)
        {
            // Both labels are read back from the view model's formatted values rather than from
            // the argument.
            this.valueTextView.Text = _viewModel.TotalPriceFormatted;
            this.totalValue.Text = _viewModel.ActivePriceTierFormatted;
        }

        public void OnFacilitySummaryUpdated(FacilitySummary facilitySummary)
        {
            ModuleUiUtil.SetCourseDetails(_facilityInfo, facilitySummary, null);
            // The rating text is restyled after the course details are written into the holder.
            ratingValue.SetPrimaryStyleWithoutBackground();
        }

        public void OnDeliveryDateUpdated()
        {
            datePicker.Text = _viewModel.ActiveDeliveryDateFormatted;
        }

        private void ContinueToPurchase(object sender, EventArgs e)
        {
            // Clearing focus fires GiftOtherAmount_FocusChange with HasFocus false, which commits
            // a typed custom amount to the view model before GetPurchaseInfo reads TotalPrice.
            if (giftOtherAmount.HasFocus)
            {
                giftOtherAmount.ClearFocus();
                imm.HideSoftInputFromWindow(giftOtherAmount.WindowToken, HideSoftInputFlags.None);
            }
            var giftCertificatePurchaseInfo = GetPurchaseInfo();
            // The entries are stored on the certificate before the check, so they are kept even
            // when the check fails.
            _giftCertificateInfoViewModel.AddPurchaseInfo(giftCertificatePurchaseInfo);
            // A false result keeps the user on this screen.
            if(!_viewModel.CheckPreconditions(giftCertificatePurchaseInfo))
                return;

            var onlineStoreActivity = Activity as OnlineStoreActivity;
            var containerId = onlineStoreActivity.FragmentContainerId;

           ( Activity as OnlineStoreActivity).Title = CourseAppsResources.GiftCertificateCheckoutTitle;

            var checkoutFragment = new GiftCertificatesCheckoutFragment();

            ShowFragment(containerId, checkoutFragment);
        }

        private GiftCertificatePurchaseInfo GetPurchaseInfo()
        {
            DateTime dateResult;
            // An untouched date field means delivery today; any other text must parse as a date or
            // an ArgumentException is thrown.
            if (datePicker.Text.Equals(CourseAppsResources.GiftCertificateDeliveryDatePlaceholder))
            {
                dateResult = DateTime.Today;
            }
            else if (!DateTime.TryParse(datePicker.Text, out dateResult))
            {
                throw new ArgumentException("Invalid value for the gift card delivery date");
            }

            return new GiftCertificatePurchaseInfo()
            {
                RecipientName = recipientName.Text,
                RecipientEmail = recipientEmail.Text,
                GiftMessage = message.Text,
                Price = _viewModel.TotalPrice,
                DeliveryDate = dateResult,
            };
        }

        /// <summary>
        /// Each failed precondition gets its message and a brief highlight on the field to fix; a
        /// value outside these four cases does nothing.
        /// </summary>
        public void OnPurchasePreconditionFail(PurchasePrecondition failCondition)
        {
            switch (failCondition)
            {
                case PurchasePrecondition.InvalidPrice:
                    ShowErrorAcknowledgeDialog(CourseAppsResources.ErrorInvalidPrice);
                    HighlightView(giftOtherAmount);
                    break;
                case PurchasePrecondition.MissingRecipientName:
                    ShowErrorAcknowledgeDialog(CourseAppsResources.ErrorMissingRecipientName);
                    HighlightView(recipientName);
                    break;
                case PurchasePrecondition.InvalidRecipientEmail:
                    ShowErrorAcknowledgeDialog(CourseAppsResources.ErrorInvalidRecipientEmail);
                    HighlightView(recipientEmail);
                    break;
                case PurchasePrecondition.InvalidDeliveryDate:
                    ShowErrorAcknowledgeDialog(CourseAppsResources.ErrorInvalidDeliveryDate);
                    // The date is marked through its label, since the date field itself is a
                    // clickable text view.
                    HighlightView(giftDeliverydateLabel);
                    break;
            }
        }

        protected virtual void ShowErrorAcknowledgeDialog(string s, int dialogCode = 0)
        {
            var acknowledgeResource = CoursePlayModuleResource.ErrorActionClose;

            // An error dialog has an empty title and one close action.
            ShowActionDialog("", s, acknowledgeResource, dialogCode: dialogCode);
        }

        protected virtual void ShowActionDialog(string title,
            string message,
            string positiveAction,
            int dialogCode,
            string negativeAction = "",
            string tag = "",
            bool isModal = false)
        {
            // Callers that pass no tag share ActionDialogTag, so only one such dialog can be open
            // at a time.
            if (string.IsNullOrEmpty(tag))
            {
                tag = ActionDialogTag;
            }

            // If a dialog with this tag is already showing, the new message is dropped instead of
            // stacking a second dialog.
            if (FragmentManager.FindFragmentByTag(tag) == null)
            {
                var dialog = ActionDialogFragment.NewInstance(title, message, dialogCode, positiveAction, negativeAction, isModal);
                // Links the dialog to this fragment as its target fragment.
                dialog.SetTargetFragment(this, 0);
                dialog.Show(FragmentManager, tag);
            }
        }

        /// <summary>
        /// Turns the view yellow and puts its previous background back after durationSeconds; the
        /// default 1 gives a 1000 ms delay.
        /// </summary>
        protected virtual void HighlightView(View view, double durationSeconds = 1)
        {
            var oldBG = view?.Background;
            view?.SetBackgroundColor(Color.Yellow);

            // Without a handler the restore is posted through the view itself; otherwise it goes
            // on the view's handler. Both branches run the same restore.
            if (view?.Handler == null)
                view?.PostDelayed(() => {
                    view.Background = oldBG;
                }, (long)(1000 * durationSeconds));
            else
                view?.Handler?.PostDelayed(() => {
                    view.Background = oldBG;
                }, (long)(1000 * durationSeconds));
        }

        private void AmountClick(object sender, EventArgs e)
        {
            SetSelectedAmount(sender as View);
        }

        /// <summary>
        /// ToggleButtonOn runs first, so if the custom field had focus, its focus-loss handler
        /// commits the typed amount; SelectPriceTier afterwards replaces it with the tapped tier.
        /// </summary>
        private void SetSelectedAmount(View selectedView)
        {
            ToggleButtonOn(selectedView);
            // A view that is not in amounts gets the highlight but changes no tier.
            for (int i = 0; i < amounts.Count; i++)
            {
                if (amounts[i] == selectedView)
                {
                    _viewModel.SelectPriceTier((GiftCertificatePriceTier)i);
                    break;
                }
            }
        }

        private void GiftOtherAmount_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            // Gaining focus selects the custom option, which resets the custom price to 0 and
            // empties the field for new input.
            if (e.HasFocus)
            {
                ToggleButtonOn(giftOtherAmount);
            }
            else
            {
                // Losing focus commits the first number found in the text and shows the view
                // model's formatted result in its place.
                var formattedValue = TryGetDecimalStringValue(giftOtherAmount.Text);
                _viewModel.SetCustomPrice(formattedValue);
                giftOtherAmount.Text = _viewModel.ActivePriceTierFormatted;
            }
        }

        private string TryGetDecimalStringValue(string value)
        {
            // Takes the first run that starts with a nonzero digit, with optional dot- or
            // comma-separated groups: "$25.50" gives "25.50", "1,234.56" gives "1,234.56". Text
            // with no match gives an empty string, since Match.Value is empty on failure.
            Regex regex = new Regex(@"[1-9]\d*([.,]\d+)*");
            return regex.Match(value)?.Value;
        }

        private void ToggleButtonOn(View activeButton)
        {
            // Every option is reset first, so exactly one ends up highlighted.
            SetInactiveButton(giftCard25);
            SetInactiveButton(giftCard50);
            SetInactiveButton(giftCard100);
            SetInactiveButton(giftOtherAmount);

            var isOtherSelected = activeButton == giftOtherAmount;
            if (isOtherSelected)
            {
                // Choosing the custom option starts it at zero until the user's entry is committed
                // on focus loss.
                _viewModel.SetCustomPrice("0");
                giftOtherAmount.Text = string.Empty;
            }
            else
            {
                // Choosing a preset takes focus and the keyboard away from the custom field and
                // restores its label text.
                giftOtherAmount.ClearFocus();
                imm.HideSoftInputFromWindow(giftOtherAmount.WindowToken, HideSoftInputFlags.None);
                giftOtherAmount.Text = CourseAppsResources.GiftCertificateCardOtherValues;
            }
            SetActiveButton(activeButton);
        }

        private void SetActiveButton(View view)
        {
            view.SetBackgroundBorderedSelectedAccent();
        }

        private void SetInactiveButton(View view)
        {
            view.SetBackgroundBorderedNoSelectedAccent();
        }

        private void SetSelectedTier()
        {
            // Reflects the view model's active tier in the UI; an unknown tier falls back to the
            // first preset.
            switch (_viewModel.ActivePriceTier)
            {
                case GiftCertificatePriceTier.CardValueCustom:
                    // TotalPrice is saved first because SetSelectedAmount goes through
                    // ToggleButtonOn, which sets the custom price to 0; the saved value is put
                    // back right after.
                    var currentPrice = _viewModel.TotalPrice;
                    SetSelectedAmount(giftOtherAmount);
                    _viewModel.SetCustomPrice(currentPrice.ToString());
                    giftOtherAmount.Text = _viewModel.TotalPriceFormatted;
                    break;
                case GiftCertificatePriceTier.CardValue1:
                    SetSelectedAmount(giftCard25);
                    break;
                case GiftCertificatePriceTier.CardValue2:
                    SetSelectedAmount(giftCard50);
                    break;
                case GiftCertificatePriceTier.CardValue3:
                    SetSelectedAmount(giftCard100);
                    break;
                default:
                    SetSelectedAmount(giftCard25);
                    break;
            }
        }
    }
}
