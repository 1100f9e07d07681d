/*
 * Lays out the membership confirmation screen as a flat list. The rows are the order confirmation,
 * membership details, a payment summary header and summary, a policies header, one row per policy
 * and, when the view model asks for a close button, a final action button.
 * GetTypeIndexOrUndefinedType walks a position through those sections and returns its view type
 * and its index within the section, and GetTypeIndex turns an out-of-range result into an
 * exception. GetViewHolder creates each holder, and OnCreateViewHolder forwards policy taps and
 * the button press through ShowPolicyEvent and OnKeyActionEvent.
 */
using Android.Views;
using System;
using AndroidX.RecyclerView.Widget;
using CyleRa.Business.Resources;
using Android.Content;
using CyleRa.Droid.OnlineStore.ViewHolders;
using CyleRa.Droid.Views.Common;
using Android.Widget;
using CyleRa.Mobile.AppTheme.Droid;
using CyleRa.Business.OnlineStore.ViewModels;
using CyleRa.Business.OnlineStore.ViewModels.Membership.Confirmation;
using Cylera.Mobile.Services.Common.EventArguments;
using CyleRa.Business.OnlineStore.EventArguments;

namespace CyleRa.Droid.OnlineStore.Adapters
{
    public class MembershipsConfirmationViewAdapter : RecyclerView.Adapter
    {
        protected readonly LayoutInflater layoutInflater;

        public EventHandler<StringEventArgs> OnKeyActionEvent;
        public EventHandler<PolicyEventArgs> ShowPolicyEvent;

        /// <summary>
        /// View type ids returned from GetItemViewType. UndefinedType marks a position past the
        /// last row and is never handed to RecyclerView.
        /// </summary>
        protected readonly int UndefinedType = -1;
        protected readonly int ConfirmationType = 0;
        protected readonly int MembershipDetailsType = 1;
        protected readonly int PaymentSummaryHeaderType = 2;
        protected readonly int PaymentSummaryType = 3;
        protected readonly int PoliciesHeaderType = 4;
        protected readonly int PolicyType = 5;
        protected readonly int NextActionType = 6;
        protected readonly int SeparatorType = 7;

        public MembershipsConfirmationViewAdapter(Context context, MembershipConfirmationViewModel viewModel)
        {
            layoutInflater = LayoutInflater.From(context);
            ViewModel = viewModel;
        }

        public override int ItemCount
        {
            // Five fixed rows plus one per policy, and one more when the close button shows. With
            // two policies and the button that gives 8 rows.
            get => (ViewModel.ShowCloseButton ? 6 : 5) + PolicyItemCount;
        }

        public MembershipConfirmationViewModel ViewModel { get; set; }

        protected virtual int PolicyItemCount
        {
            // A null policy list counts as no policies.
            get => ViewModel.Policies?.Count ?? 0;
        }

        protected virtual bool IsHeaderViewType(int viewType)
        {
            return viewType == PaymentSummaryHeaderType || viewType == PoliciesHeaderType;
        }

        protected virtual string GetHeaderSectionText(int viewType)
        {
            var headerText = string.Empty;
            // Only the two header types get text, and every other type gets an empty string.
            if (viewType == PaymentSummaryHeaderType)
                headerText = CourseAppsResources.OnlineStorePaymentSummaryHeader;
            else if (viewType == PoliciesHeaderType)
                headerText = CourseAppsResources.OnlineStorePoliciesHeader;

            return headerText;
        }

        public override int GetItemViewType(int position) => GetTypeIndex(position).Item1;

        protected virtual Tuple<int, int> GetTypeIndex(int position)
        {
            var index = GetTypeIndexOrUndefinedType(position);
            // Out-of-range positions throw here, while the method it calls returns UndefinedType
            // for them instead.
            if (index.Item1 == UndefinedType)
                throw new Exception("Code changes here must be consistent with ItemCount");
            return index;
        }

        protected virtual Tuple<int, int> GetTypeIndexOrUndefinedType(int position)
        {
            if (position == 0)//Confirmation
            {
                return new Tuple<int, int>(ConfirmationType, position);
            }

            position--; //compensate by 1
            if (position == 0)//Membership Details
            {
                return new Tuple<int, int>(MembershipDetailsType, position);
            }

            position--; //compensate by 1
            if (position == 0)//Payment Summary Header
                return new Tuple<int, int>(PaymentSummaryHeaderType, position);

            position--; //compensate by 1
            if (position == 0)//Payment Summary
            {
                return new Tuple<int, int>(PaymentSummaryType, position);
            }

            position--; //compensate by 1
            if (position == 0)//Policies Header
                return new Tuple<int, int>(PoliciesHeaderType, position);

            position--; //compensate by 1
            // Policy rows start at position 5. With 2 policies, positions 5 and 6 give policy
            // indexes 0 and 1, and position 7 reaches the next action row.
            var itemCount = PolicyItemCount;
            if (position < itemCount)
            {
                return new Tuple<int, int>(PolicyType, position);
            }

            position -= itemCount;
            // This row lies inside ItemCount only when ShowCloseButton is true, because otherwise
            // the count ends one row earlier.
            if (position == 0)//Next Action
                return new Tuple<int, int>(NextActionType, position);

            position--; //compensate by 1

            // Any position beyond the next action row falls through to UndefinedType.
            return new Tuple<int, int>(UndefinedType, position);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var index = GetTypeIndex(position);
            var viewType = index.Item1;
            var index2 = index.Item2;
            // Header rows take their text from GetHeaderSectionText, and separator rows carry no
            // data, so nothing is bound to them.
            if (IsHeaderViewType(viewType))
                (holder as SingleViewHolder<TextView>).View.Text = GetHeaderSectionText(viewType);
            else if (viewType == SeparatorType)
                return;
            else if (viewType == ConfirmationType)
            {
                var vh = holder as OrderConfirmationViewHolder;
                vh.SetUi(ViewModel.OrderConfirmation);
            }
            else if (viewType == MembershipDetailsType)
            {
                var vh = holder as MembershipDetailsConfirmationViewHolder;
                vh.SetUi(ViewModel.MembershipSummary);
            }
            else if (viewType == PaymentSummaryType)
            {
                var vh = holder as PaymentSummaryViewHolder;
                vh.SetUi(ViewModel.PaymentSummary);
            }
            else if (viewType == PolicyType)
            {
                var vh = holder as NotesViewHolder;
                // Item2 is the policy's index in ViewModel.Policies, not the adapter position.
                var policyItem = ViewModel.Policies[index.Item2];
                vh.PolicyItem = policyItem;
                vh.View.Text = policyItem.Title;
            }
            else if (viewType == NextActionType)
            {
                var buttonHolder = holder as SingleActionViewHolder<TextView>;
                var button = buttonHolder.View;
                // ToUpper without arguments uses the current culture, so the button text can
                // differ by device locale.
                button.Text = CourseAppsResources.OnlineStoreCloseButton.ToUpper();
                button.SetBackgroundColor(DroidColors.BrandSecondary);
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var vh = GetViewHolder(parent, viewType);
            if (viewType == PolicyType)
            {
                var notesHolder = vh as NotesViewHolder;
                // Removing before adding leaves a single subscription when the same
                // ShowPolicyEvent handler is already attached.
                notesHolder.OnPolicyPressEvent -= ShowPolicyEvent;
                notesHolder.OnPolicyPressEvent += ShowPolicyEvent;
            }
            else if (vh is SingleActionViewHolder<TextView>)
            {
                var buttonHolder = vh as SingleActionViewHolder<TextView>;
                // The next action holder already received OnKeyActionEvent in GetViewHolder, so
                // removing once and adding once leaves it subscribed one time rather than twice.
                buttonHolder.OnPress -= OnKeyActionEvent;
                buttonHolder.OnPress += OnKeyActionEvent;
            }
            return vh;
        }

        protected virtual RecyclerView.ViewHolder GetViewHolder(ViewGroup parent, int viewType)
        {
            if (IsHeaderViewType(viewType))
            {
                var view = InflateView<TextView>(Resource.Layout.profile_header_section, parent);
                return new SingleViewHolder<TextView>(view);
            }

            if (viewType == SeparatorType)
            {
                var view = InflateView<View>(Resource.Layout.checkout_divider, parent);
                return new SingleViewHolder<View>(view);
            }

            if (viewType == ConfirmationType)
            {
                var view = InflateView(Resource.Layout.membership_confirmation_order, parent);
                return new OrderConfirmationViewHolder(view);
            }

            if (viewType == MembershipDetailsType)
            {
                var view = InflateView(Resource.Layout.membership_confirmation_membership, parent);
                return new MembershipDetailsConfirmationViewHolder(view);
            }

            if (viewType == PaymentSummaryType)
            {
                var view = InflateView(Resource.Layout.membership_confirmation_payment_summary, parent);
                return new PaymentSummaryViewHolder(view);
            }

            if (viewType == PolicyType)
            {
                var view = InflateView<TextView>(Resource.Layout.membership_confirmation_policy_link, parent);
                return new NotesViewHolder(view);
            }

            if (viewType == NextActionType)
            {
                var view = InflateView<TextView>(Resource.Layout.single_action_checkout_button, parent);
                var buttonVH = new SingleActionViewHolder<TextView>(view);
                buttonVH.OnPress += OnKeyActionEvent;
                buttonVH.ActionKey = OnlineStoreActionKey.PrimaryAction;
                return buttonVH;
            }

            throw new Exception("Code changes here must be consistenty with GetItemViewType");
        }

        protected View InflateView(int layoutResId, ViewGroup parent) => InflateView<View>(layoutResId, parent);

        protected V InflateView<V>(int layoutResId, ViewGroup parent) where V : View
        {
            // attachToRoot is false so RecyclerView adds the row itself, and a root view that is
            // not a V yields null.
            return layoutInflater.Inflate(layoutResId, parent, false) as V;
        }
    }
}
