/*
 * Hosts one screen of the reservation cancellation flow: a RecyclerView of workflow items plus one
 * action button, both driven by a CancellationWorkflowViewModel that calls back through
 * ICancellationWorkflowViewManager. OnCreate builds the shared Items list and the view model.
 * OnViewCreated wires up the list and the button, and only then asks the view model to Load. The
 * view model answers through OnRefresh, UpdateActionButton, IsLoading and the dialog and
 * navigation methods, while button taps, back presses and close requests go to Next, Previous and
 * Close. Dropdown rows open a dialog fragment, and the chosen value is written back into the
 * tapped item.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using CyleRa.Checkout.Droid.ReservationHistory.CancellationWorkflow.DropDown;
using CyleRa.Checkout.Droid.ReservationHistory.CancellationWorkflow.ViewHolders;
using CyleRa.Checkout.Service.CancellationWorkflow;
using CyleRa.Checkout.Service.CancellationWorkflow.State.Base;
using CyleRa.Checkout.VIP;
using CyleRa.Checkout.VIP.Droid;
using Cylera.Mobile.TeetimeResult.Droid;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace CyleRa.Checkout.Droid.ReservationHistory.CancellationWorkflow
{
    public class CancellationWorkflowFragment : Fragment, IOnBackListener, IOnCloseListener, ICancellationWorkflowViewManager
    {
        protected CancellationWorkflowViewModel ViewModel;
        /// <summary>
        /// A single list instance shared with the adapter by reference; OnRefresh edits it in place
        /// rather than replacing it, so the adapter keeps seeing the current rows.
        /// </summary>
        protected List<BaseCancellationWorkflowViewItem> Items;
        protected CancellationWorkflowViewAdapter ViewAdapter;
        
        /// <summary>
        /// Looked up from View on every access, so both return null before OnCreateView has
        /// returned or after the view is gone, which the null checks below rely on.
        /// </summary>
        protected RecyclerView RecyclerView => View?.FindViewById<RecyclerView>(Resource.Id.recyclerView);
        protected Button ActionButton => View?.FindViewById<Button>(Resource.Id.actionButton);

        public override void OnCreate(Bundle savedInstanceState)
        {
            // Items must exist before SetupRecyclerView hands it to the adapter and before any
            // OnRefresh call fills it.
            Items = new List<BaseCancellationWorkflowViewItem>();
            // Without the key, ReservationId keeps whatever value the property already has, which
            // is 0 for a fragment built with the default constructor.
            if (Arguments != null && Arguments.ContainsKey(ReservationIdKey))
                ReservationId = Arguments.GetLong(ReservationIdKey);
            ViewModel = CreateViewModel();
            base.OnCreate(savedInstanceState);
        }
        
        protected virtual CancellationWorkflowViewAdapter CreateViewAdapter()
        {
            return new CancellationWorkflowViewAdapter(Items)
                   {                       
                       DropdownTapped = DropdownTapped
                   };
        }

        protected virtual void DropdownTapped(CancellationDropDownFieldViewItem item)
        {
            // The fixed tag also works as a guard: a second tap while the dropdown is still shown
            // returns here instead of stacking another dialog.
            if(FragmentManager.FindFragmentByTag("CancellationReasonDropdown") != null)
                return;

            var dropDownFragment = new CancellationDropdownFragment(item){Selected = Selected};
            // default here is a request code of 0.
            dropDownFragment.SetTargetFragment(this, default);
            dropDownFragment.Show(FragmentManager, "CancellationReasonDropdown");
        }

        protected virtual void Selected(string selectedValue, CancellationDropDownFieldViewItem item)
        {
            if(item == null)
                return;
            
            // The value is stored on the item first, so the item's own Selected callback already
            // sees it.
            item.SelectedValue = selectedValue;
            item.Selected?.Invoke(selectedValue, item);
        }
        
        protected virtual CancellationWorkflowViewModel CreateViewModel()
        {
            // ReservationId is set by CreateNewInstance, or read back from the arguments in
            // OnCreate, so the view model is built with the real id.
            return new CancellationWorkflowViewModel(this, ReservationId);
        }
        
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_cancellation_workflow, container, false);
            return view;
        }
        
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            (Activity as CancellationWorkflowActivity)?.SetToolbar(CancellationWorkflowViewModel.Title);

            // The adapter and the button's click handler are set up before Load, so the callbacks
            // that Load triggers find them in place.
            SetupUi();
            ViewModel?.Load();
            base.OnViewCreated(view, savedInstanceState);
        }
        
        protected virtual void SetupUi()
        {
            SetupRecyclerView();
            SetupActionButton();
        }
        
        protected virtual void SetupActionButton()
        {
            if(ActionButton == null)
                return;

            ActionButton.Click +=  ActionButtonOnClick;
            // The button stays hidden until UpdateActionButton receives non-empty text.
            ActionButton.Visibility = ViewStates.Gone;
        }

        protected virtual void ActionButtonOnClick(object sender, EventArgs e)
        {
            ViewModel?.Next();
        }
        
        protected virtual void SetupRecyclerView()
        {
            if(RecyclerView == null)
                return;
            
            RecyclerView.SetLayoutManager(CreateLayoutManager());
            
            ViewAdapter = CreateViewAdapter();
            RecyclerView.SetAdapter(ViewAdapter);
        }
        
        protected virtual RecyclerView.LayoutManager CreateLayoutManager()
        {
            return new LinearLayoutManager(Context);
        }

        public static CancellationWorkflowFragment CreateNewInstance(long reservationId)
        {
            // The id is set on the property and also stored in Arguments, so the first OnCreate
            // and any later recreation both see the same value.
            var fragment = new CancellationWorkflowFragment()
                   {
                       ReservationId = reservationId
                   };
            var args = new Bundle();
            args.PutLong(ReservationIdKey, reservationId);
            fragment.Arguments = args;
            return fragment;
        }

        private const string ReservationIdKey = "ReservationId";
        
        public long ReservationId { get; set; }
        
        #region Implementation ICancellationWorkflowViewManager
        
        /// <summary>
        /// Runs the action on the activity's UI thread, so view model callbacks can safely touch
        /// views.
        /// </summary>
        public virtual void InvokeActionOnMainThread(Action action)
        {
            Activity.RunOnUiThread(action);
        }

        public virtual void OnRefresh(IList<BaseCancellationWorkflowViewItem> items)
        {
            // Clearing and refilling keeps the same list object; null or empty input leaves the
            // screen with no rows.
            Items?.Clear();
            
            if (items?.Count > 0)
            {
                Items?.AddRange(items);
            }

            // Rebinds everything, because the new items may differ at any position.
            ViewAdapter?.NotifyDataSetChanged();
        }

        public virtual void IsLoading(bool isBusy)
        {
            ShowViewBlocker(isBusy);
        }

        #endregion

        #region Implementation IViewBlockerCapable

        private Fragment Blocker { get; set; }
        
        /// <summary>
        /// Fragment transactions must run on the UI thread. Blocker is re-read by tag first, so a
        /// blocker added earlier under the same tag is found rather than duplicated.
        /// </summary>
        public virtual void ShowViewBlocker(bool show)
        {
            Activity.RunOnUiThread(() =>
                                    {
                                        Blocker = FragmentManager.FindFragmentByTag(ViewBlocker.BLOCKER_FRAG_TAG);

                                        if (show)
                                        {
                                            ShowBlocker();
                                        }
                                        else
                                        {
                                            HideBlocker();
                                        }
                                    });
        }

        protected virtual void HideBlocker()
        {
            lock (BlockerLock)
            {
                if (Blocker == null)
                {
                    return;
                }

                // CommitNowAllowingStateLoss applies the removal at once, so a following
                // FindFragmentByTag sees it, and it does not throw after the host has saved its
                // state.
                FragmentManager.BeginTransaction().Remove(Blocker).CommitNowAllowingStateLoss();
                Blocker = null;
            }
        }

        protected virtual void ShowBlocker()
        {
            // Repeated show requests add at most one blocker while one is tracked.
            if (Blocker != null)
                return;

            lock (BlockerLock)
            {
                var newBlocker = new ViewBlocker();

                // Committed synchronously so that the next ShowViewBlocker lookup by tag finds the
                // new blocker.
                FragmentManager.BeginTransaction().Add(newBlocker, ViewBlocker.BLOCKER_FRAG_TAG)
                               .CommitNowAllowingStateLoss();
                Blocker = newBlocker;
            }
        }

        #endregion
        
        #region Events

        /// <summary>
        /// Static, so every instance of this fragment shares one lock.
        /// </summary>
        private static readonly object BlockerLock = new object();

        public virtual void CloseView()
        {
            // Finishes the host activity, which closes the whole workflow rather than popping just
            // this fragment.
            Activity?.Finish();
        }

        #endregion

        public virtual bool OnBack()
        {
            ViewModel?.Previous();
            // The back press is always reported as handled; what stepping back means is left to
            // the view model's Previous.
            return true;
        }

        public virtual void UpdateActionButton(string text, CancellationButtonType cancellationButtonType)
        {
            // Null or empty text leaves the button as it was, which is hidden if no text has been
            // set yet.
            if(ActionButton == null || string.IsNullOrEmpty(text))
                return;

            ActionButton.Visibility = ViewStates.Visible;
            ActionButton.Text = text;
            
            var background = GetBackgroundResource(cancellationButtonType);
            ActionButton.SetBackgroundResource(background);

            var textColor = GetActionButtonTextColor(cancellationButtonType);
            
            // The color is null when Context is unavailable, and then the current text color is
            // kept.
            if(textColor.HasValue)
                ActionButton.SetTextColor(textColor.Value);
        }

        protected virtual int GetBackgroundResource(CancellationButtonType cancellationButtonType)
        {
            // Only InProgress (red border) and Completed (dark grey border) are mapped; any other
            // value throws.
            switch (cancellationButtonType)
            {
                case CancellationButtonType.InProgress:
                    return Resource.Drawable.shape_cancel_reservation_red_border;
                case CancellationButtonType.Completed:
                    return Resource.Drawable.shape_cancel_reservation_dark_grey_border;
                default:
                    throw new ArgumentOutOfRangeException(nameof(cancellationButtonType), cancellationButtonType, null);
            }
        }

        protected virtual Color? GetActionButtonTextColor(CancellationButtonType cancellationButtonType)
        {
            switch (cancellationButtonType)
            {
                case CancellationButtonType.InProgress:
                    return GetResourceColor(Resource.Color.cancel_request_red);
                case CancellationButtonType.Completed:
                    return GetResourceColor(Resource.Color.cancel_request_grey_dark);
                default:
                    throw new ArgumentOutOfRangeException(nameof(cancellationButtonType), cancellationButtonType, null);
            }
        }
        
        protected virtual Color? GetResourceColor(int resourceId)
        {
            // Returns null when the fragment has no Context or Resources.
            return Context?.Resources?.GetColorFromResourceId(resourceId, Context);
        }

        public virtual void ShowAlertDialog( string title, string message, string buttonText)
        {
            // Builds and shows a dialog with the given title and message and a single OK button
            // whose handler does nothing beyond dismissing.
            AlertDialog.Builder alert = new AlertDialog.Builder(Context);
            alert.SetTitle(title);
            alert.SetMessage(message);
            alert.SetPositiveButton("OK", (senderAlert, args) =>
                                          {
                                          });
            var dialog = alert.Create();
            dialog?.Show();
        }

        public virtual void NavigateToFaq()
        {
            // Does nothing unless the host is a CancellationWorkflowActivity, which provides
            // PushFragment.
            if (!(Activity is CancellationWorkflowActivity baseActivity))
                return;

            InvokeActionOnMainThread(() =>
                                     {
                                         Fragment frag = VipWebViewFragment.NewInstance(VipResource.VipFaqWebUrl, null);
                                         baseActivity.PushFragment(frag);
                                     });
        }

        public void OnClose()
        {
            // Forwards the close request to the view model; ending the activity itself is done by
            // CloseView.
            ViewModel?.Close();
        }
    }
}
