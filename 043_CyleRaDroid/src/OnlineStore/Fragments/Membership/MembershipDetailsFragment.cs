/*
 * Shows one membership's details, its payment plan cards and a horizontal carousel of other
 * memberships, then sends the chosen plan on to checkout. NewInstance hands in the two view
 * models. OnCreate marks the first plan as selected, and OnCreateView builds the cards, the
 * carousel, the texts and the styles. OnResume attaches the click handlers and OnPause detaches
 * them. A card click swaps the shared _selectedPaymentPlan and its description text.
 * ContinueToPurchase passes that plan to the checkout manager and opens the checkout fragment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using FFImageLoading;
using CyleRa.Business.OnlineStore.Services.Membership;
using CyleRa.Business.OnlineStore.ViewModels.Membership;
using CyleRa.Business.OnlineStore.ViewModels.Membership.Details;
using CyleRa.Droid.Base;
using CyleRa.Droid.OnlineStore.Adapters;
using CyleRa.Droid.OnlineStore.Views;
using CyleRa.Mobile.AppTheme.Droid;
using CyleRa.CoursePlay.Droid.Util;
using AndroidX.Fragment.App;
using CyleRa.Business.Resources;
using CyleRa.Business;
using CyleRa.Droid.Views;

namespace CyleRa.Droid.OnlineStore.Fragments.Membership
{
    public class MembershipDetailsFragment : BaseFragment
    {
        #region Fields

        /// <summary>
        /// These are set only through NewInstance and are not written to a bundle, so they are null
        /// in a fragment the system recreated.
        /// </summary>
        protected MembershipInfoViewModel MembershipInfoViewModel;
        protected MembershipsViewModel MembershipsViewModel;
        /// <summary>
        /// Set to the first plan in OnCreate and replaced on each card click. ContinueToPurchase
        /// copies it into the view model and the checkout manager.
        /// </summary>
        protected PaymentPlanViewModel _selectedPaymentPlan;
        /// <summary>
        /// Filled by SetupPaymentPlanCards. OnResume and OnPause walk it to attach and detach
        /// handlers, and UnselectAllPaymentPlans walks it to clear the highlight.
        /// </summary>
        protected List<OnlineStorePaymentPlanCardView> _onlineStorePaymentPlanCardViews;

        protected TextView _membershipNameTextView;
        protected TextView _membershipDescriptionTitleTextView;
        protected TextView _membershipDescriptionTextView;
        protected TextView _paymentPlanTitleTextView;
        protected TextView _paymentPlanDescriptionTitle;
        protected TextView _paymentPlanDescriptionTextView;
        protected TextView _otherMembershipProgramsTitleTextView;

        protected Button _continueToPurchaseButton;
        protected RecyclerView _recyclerView;
        protected LinearLayout _paymentPlanCardsLayout;
        protected ImageView _imageView;

        protected MembershipsAdapter PromotionsAdapter { get; set; }

        /// <summary>
        /// Value in dp, converted to pixels per card; at a density of 3 this gives a 30 px gap
        /// below each card.
        /// </summary>
        readonly int layoutMargin = 10;
        /// <summary>
        /// How many random memberships the carousel asks the view model for.
        /// </summary>
        readonly int countOfMembershipsItems = 3;

        /// <summary>
        /// Expression-bodied, so the locator is queried on every access rather than once.
        /// </summary>
        private MembershipCheckoutManager _membershipCheckoutManager => Business.Locator.Get<MembershipCheckoutManager>();

        #endregion

        #region Lifecycle

        /// <summary>
        /// The view models go into plain properties, not into Arguments, which is why a recreated
        /// instance has none.
        /// </summary>
        public static MembershipDetailsFragment NewInstance(
            MembershipInfoViewModel membershipInfoViewModel,
            MembershipsViewModel membershipsViewModel)
        {
            return new MembershipDetailsFragment() { MembershipsViewModel = membershipsViewModel, MembershipInfoViewModel = membershipInfoViewModel };
        }

        public override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // A fragment the system recreated has no view models; it shows no view and OnResume
            // takes it off the screen.
            if (MembershipInfoViewModel == null)
                return;
            
            // Must run before OnCreateView, because SetupPaymentPlanCards reads
            // _selectedPaymentPlan.MembershipDescription.
            SetupSelectedPaymentPlan();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            if (MembershipInfoViewModel == null)
                return null;
            var view = inflater.Inflate(Resource.Layout.fragment_select_membership_details, container, false);

            _membershipNameTextView = view.FindViewById<TextView>(Resource.Id.membershipNameTextView);
            _imageView = view.FindViewById<ImageView>(Resource.Id.imageView);
            _membershipDescriptionTitleTextView = view.FindViewById<TextView>(Resource.Id.membershipDescriptionTitleTextView);
            _membershipDescriptionTextView = view.FindViewById<TextView>(Resource.Id.membershipDescriptionTextView);
            _paymentPlanDescriptionTitle = view.FindViewById<TextView>(Resource.Id.paymentPlanDescriptionTitle);
            _paymentPlanTitleTextView = view.FindViewById<TextView>(Resource.Id.paymentPlanTitleTextView);
            _continueToPurchaseButton = view.FindViewById<Button>(Resource.Id.continueToPurchaseButton);
            _paymentPlanDescriptionTextView = view.FindViewById<TextView>(Resource.Id.paymentPlanDescriptionTextView);
            _otherMembershipProgramsTitleTextView = view.FindViewById<TextView>(Resource.Id.otherMembershipProgramsTitleTextView);
            _recyclerView = view.FindViewById<RecyclerView>(Resource.Id.recyclerView);
            _paymentPlanCardsLayout = view.FindViewById<LinearLayout>(Resource.Id.paymentPlanCardsLayout);

            // Runs after every FindViewById, because each setup step writes to views found above.
            // SetStyles comes last, after SetData has filled the texts.
            SetupPaymentPlanCards();
            SetupRecyclerView();
            SetData(MembershipInfoViewModel);
            SetStyles();

            return view;
        }

        public override void OnResume()
        {
            base.OnResume();
            // Without its view models the fragment leaves for the screen under it.
            if (MembershipInfoViewModel == null)
            {
                FragmentManager.PopBackStack();
                return;
            }
            (Activity as OnlineStoreActivity).SetScreenTitle(CourseAppsResources.MembershipDetails);

            // Each subscription here is matched by a removal in OnPause, so a pause/resume cycle
            // does not attach a second handler to a card.
            foreach (var paymentPlanCardView in _onlineStorePaymentPlanCardViews)
            {
                paymentPlanCardView.Click += PaymentPlanCardClicked;
            }
            _continueToPurchaseButton.Click += ContinueToPurchase;
        }

        public override void OnPause()
        {
            // This mirrors the early exit in OnResume: no handlers were attached, and the card
            // list was never built because OnCreateView returned null.
            if (MembershipInfoViewModel == null)
            {
                base.OnPause();
                return;
            }
            foreach (var paymentPlanCardView in _onlineStorePaymentPlanCardViews)
            {
                paymentPlanCardView.Click -= PaymentPlanCardClicked;
            }
            _continueToPurchaseButton.Click -= ContinueToPurchase;
            base.OnPause();
        }

        #endregion

        #region Interactions

        protected virtual void ContinueToPurchase(object sender, EventArgs e)
        {
            // The selection is stored on the view model and then in the checkout manager, which is
            // the object the checkout fragment is created without a direct reference to.
            MembershipInfoViewModel.SelectedPlan = _selectedPaymentPlan;
            _membershipCheckoutManager.SetSelectedMembershipPlan(MembershipInfoViewModel.SelectedPlan);
                        
            // The checkout fragment is shown in the hosting BaseActivity's fragment container.
            int fragmentContainerId = (Activity as BaseActivity).FragmentContainerId;
            var newFragment = new MembershipCheckoutFragment();
            ShowFragment(fragmentContainerId, newFragment);
        }

        #endregion

        #region UI initializers

        protected virtual void SetupRecyclerView()
        {
            PromotionsAdapter = new MembershipsAdapter(MembershipsViewModel, true);

            var layoutManager = new LinearLayoutManager(Context, LinearLayoutManager.Horizontal, false);
            // The snap helper settles the scroll on the nearest item after a fling, and the dots
            // decorator draws the position indicator in the secondary control colour.
            var snapHelper = new LinearSnapHelper();
            _recyclerView.SetLayoutManager(layoutManager);
            _recyclerView.SetAdapter(PromotionsAdapter);
            snapHelper.AttachToRecyclerView(_recyclerView);
            _recyclerView.AddItemDecoration(new RecyclerViewDotsDecorator(DroidColors.ControlNormalSecondary));
            // The adapter receives a random pick of memberships, sized by countOfMembershipsItems
            // (3).
            PromotionsAdapter.SetMemberships(MembershipsViewModel.GetRandomMembershipInfoViewModels(countOfMembershipsItems));
        }

        protected virtual void SetupPaymentPlanCards()
        {
            // The list is recreated on each call, so a rebuilt view tracks only its own cards.
            _onlineStorePaymentPlanCardViews = new List<OnlineStorePaymentPlanCardView>();

            // A single LayoutParams instance is shared by every card: full width, height to
            // content, and a bottom margin of layoutMargin dp.
            var layoutParams = new LinearLayout.LayoutParams(
                LinearLayout.LayoutParams.MatchParent,
                LinearLayout.LayoutParams.WrapContent);
            layoutParams.SetMargins(0, 0, 0, UiUtils.DipToPx(Context, layoutMargin));

            foreach (var paymentPlanViewModel in MembershipInfoViewModel.PaymentPlans)
            {
                var paymentPlanCardView = new OnlineStorePaymentPlanCardView(Context, paymentPlanViewModel);
                _onlineStorePaymentPlanCardViews.Add(paymentPlanCardView);
                _paymentPlanCardsLayout.AddView(paymentPlanCardView, layoutParams);
            }

            // The description starts as that of the plan chosen in SetupSelectedPaymentPlan.
            _paymentPlanDescriptionTextView.Text = _selectedPaymentPlan.MembershipDescription;
        }

        protected virtual void PaymentPlanCardClicked(object sender, EventArgs e)
        {
            // Every card is cleared first and then the sender is marked, so exactly one card
            // appears selected. The view models' IsSelected flags are not changed here; only
            // _selectedPaymentPlan moves.
            UnselectAllPaymentPlans();
            var onlineStorePaymentPlanCardView = (OnlineStorePaymentPlanCardView)sender;
            onlineStorePaymentPlanCardView?.ViewSelected();
            _selectedPaymentPlan = onlineStorePaymentPlanCardView.PaymentPlanViewModel;
            _paymentPlanDescriptionTextView.Text = _selectedPaymentPlan.MembershipDescription;
        }

        protected virtual void SetStyles()
        {
            _membershipNameTextView.SetDarkStyle();
            _membershipDescriptionTitleTextView.SetDarkStyle();
            _membershipDescriptionTextView.SetDarkStyle();
            _paymentPlanTitleTextView.SetDarkStyle();
            _paymentPlanDescriptionTitle.SetDarkStyle();
            _otherMembershipProgramsTitleTextView.SetDarkStyle();
            _continueToPurchaseButton.SetPrimaryStyle();
        }

        protected virtual void SetData(MembershipInfoViewModel vm)
        {
            _membershipNameTextView.Text = vm.MembershipName;
            _membershipDescriptionTitleTextView.Text = CourseAppsResources.OnlineStoreMembershipDetailsMembershipDescription;
            _membershipDescriptionTextView.Text = vm.MembershipDescription;
            _paymentPlanTitleTextView.Text = CourseAppsResources.OnlineStoreMembershipDetailsPaymentPlan;
            _paymentPlanDescriptionTitle.Text = CourseAppsResources.OnlineStoreMembershipDetailsPaymentPlanDescription;
            _continueToPurchaseButton.Text = CourseAppsResources.OnlineStoreMembershipDetailsContinueToPurchase;
            _otherMembershipProgramsTitleTextView.Text = CourseAppsResources.OnlineStoreMembershipDetailsOtherMembershipPrograms;
            // The placeholder shows until FFImageLoading finishes loading vm.ImageUrl. A load
            // failure is only written to the console.
            _imageView.SetImageResource(Resource.Drawable.membership_placeholder);
            ImageService
                .Instance
                .LoadUrl(vm.ImageUrl)
                .Error(ex =>
                {
                    Console.WriteLine(ex);
                })
                .Into(_imageView);
        }

        protected virtual void SetupSelectedPaymentPlan()
        {
            // All flags are cleared before the first plan is flagged. For example, with plans A
            // and B where B was flagged on an earlier visit, A ends up as the single selected
            // plan.
            foreach (var membershipsPaymentPlanViewModel in MembershipInfoViewModel.PaymentPlans)
            {
                membershipsPaymentPlanViewModel.IsSelected = false;
            }
            _selectedPaymentPlan = MembershipInfoViewModel.PaymentPlans.FirstOrDefault();
            _selectedPaymentPlan.IsSelected = true;
        }

        protected virtual void UnselectAllPaymentPlans()
        {
            // Only the card visuals are reset here; the view models are left as they are.
            foreach (var onlineStorePaymentPlanCardView in _onlineStorePaymentPlanCardViews)
            {
                onlineStorePaymentPlanCardView.ViewUnselected();
            }
        }

        #endregion
    }
}
