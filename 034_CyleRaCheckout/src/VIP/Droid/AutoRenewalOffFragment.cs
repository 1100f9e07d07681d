/*
 * A screen where a member can turn off auto renewal, built with injected product, settings and
 * invoice services that must be set before OnCreateView. OnCreateView builds an
 * AutoRenewalOffViewModel and wires the buttons, and the view model reports back through the
 * IAutoRenewalOffViewManager methods here: the reasons drop-down, the estimated savings, errors
 * and UI-thread dispatch. Keeping the benefits or turning renewal off both end by removing the
 * fragment from its manager.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using FFImageLoading;
using CyleRa.Checkout.Droid;
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Service;

namespace CyleRa.Checkout.VIP.Droid
{
    public class AutoRenewalOffFragment : BaseCheckoutModuleFragment, IAutoRenewalOffViewManager
    {
        /// <summary>
        /// Static and settable, so one value is shared by every instance of the fragment.
        /// </summary>
        public static string BackStackTag { get; set; } = "AutoRenewalOffFragment";
        public AutoRenewalOffViewModel ViewModel { get; private set; }
        public VipSettingsViewModel VipSettingsViewModel { get; set; }
        public ICyleRaProductService ProductService { get; set; }
        /// <summary>
        /// Set to the spinner position of the chosen reason; position 0 is treated as no reason
        /// chosen.
        /// </summary>
        public int CancellationReasonId { get; private set; }
        protected Spinner Spinner;
        protected Button BtnKeepBenefits;
        protected ImageView ImageViewBenefits;
        protected Button BtnTurnAutoRenewalOff;
        protected CyleRa.Checkout.Model.Invoice.EstimatedSavings estimatedSavings;
        protected ImageView EstimatedSavingsInfoIcon;
        protected LinearLayout EstimatedSavingsLayout;
        protected TextView EstimatedSavingsValuePerTimePeriod;
        protected TextView EstimatedSavingsWithProduct;
        public CyleRa.Checkout.Service.ICyleRaInvoiceService InvoiceService { get; set; }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_auto_renewal_off, container, false);
            // One non-null service is enough to build the view model; with all three null the
            // fragment removes itself and returns the inflated view without wiring it.
            if (ProductService != null || VipSettingsViewModel != null || InvoiceService != null)
            {
                ViewModel = new AutoRenewalOffViewModel(this, ProductService, VipSettingsViewModel, InvoiceService);
                Spinner = view.FindViewById<Spinner>(Resource.Id.spinner_cancellation_reason);
                ImageViewBenefits = view.FindViewById<ImageView>(Resource.Id.imageView_benefits);
                BtnTurnAutoRenewalOff = view.FindViewById<Button>(Resource.Id.button_turn_off_auto_renewal);
                BtnKeepBenefits = view.FindViewById<Button>(Resource.Id.button_keep_benefits);
                EstimatedSavingsInfoIcon = view?.FindViewById<ImageView>(Resource.Id.estimated_savings_info_imageview);
                EstimatedSavingsLayout = view?.FindViewById<LinearLayout>(Resource.Id.label_lose_benefits);
                EstimatedSavingsValuePerTimePeriod = view?.FindViewById<TextView>(Resource.Id.estimated_savings_value_textview);
                EstimatedSavingsWithProduct = view?.FindViewById<TextView>(Resource.Id.estimated_savings_product_textview);
                Init();
            }
            else
            {
                ClearFragment();
            }
            return view;
        }

        protected virtual void Init()
        {
            // The layout click lets the member open the savings explanation once
            // LoadEstimatedSavings has supplied visible data.
            EstimatedSavingsLayout.Click += EstimatedSavingsLayoutClicked;
            ViewModel.Initialize();
            this.BtnKeepBenefits.Click += this.BtnKeepBenefitsClick;
            // FFImageLoading fetches the benefits image from the resource URL and loads it into
            // the image view.
            FFImageLoading.ImageService.Instance.LoadUrl(TeeTimeCheckoutFlowResource.LanreDorBenefitsImageUrl)
                .Into(ImageViewBenefits);
            // The lambda calls through the virtual method so that a subclass override of
            // TurnAutoRenewalOffClicked is used.
            this.BtnTurnAutoRenewalOff.Click += (_, __) => { TurnAutoRenewalOffClicked(); };
        }

        public override void OnStart()
        {
            base.OnStart();
            // KeepBenefits is sent to the view model every time the fragment starts.
            ViewModel.KeepBenefits();
        }

        protected virtual void BtnKeepBenefitsClick(object sender, EventArgs e)
        {
            ViewModel.KeepBenefits();
            ClearFragment();
        }

        protected virtual void TurnAutoRenewalOffClicked()
        {
            // Position 0 blocks the action: the selected item shows an error, turns red and the
            // spinner shakes. For example, picking the third reason sets the id to 2, and the
            // request goes through.
            if (CancellationReasonId == 0)
            {
                ((TextView)Spinner.SelectedView).Error = "Required To Continue";
                ((TextView)Spinner.SelectedView).SetTextColor(Android.Graphics.Color.Red);
                Spinner.StartAnimation(Android.Views.Animations.AnimationUtils.LoadAnimation(Context,
                                                                                             CyleRa.Checkout.Droid.
                                                                                                 Resource.Drawable.
                                                                                                 shake));
            }
            else
            {
                // The chosen position goes to the view model, the selected text goes back to
                // black, and the fragment is removed.
                ViewModel.TurnAutoRenewalOff(CancellationReasonId);
                ((TextView)Spinner.SelectedView).SetTextColor(Android.Graphics.Color.Black);
                ClearFragment();
            }
        }

        protected virtual void ClearFragment()
        {
            // Commit only schedules the removal; it takes effect when the fragment manager runs
            // the transaction.
            this.FragmentManager.BeginTransaction().Remove(this).Commit();
        }

        public virtual void SetupCancellationDropDown(List<string> cancellationReasons)
        {
            // Each selection stores its position in CancellationReasonId, which
            // TurnAutoRenewalOffClicked checks.
            Spinner.ItemSelected += Spinner_ItemSelected;
            var adapter = new ArrayAdapter<string>(Activity, Android.Resource.Layout.SimpleSpinnerItem, cancellationReasons);
            adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            Spinner.Adapter = adapter;
        }

        protected virtual void Spinner_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            CancellationReasonId = e.Position;
        }

        public virtual void LoadEstimatedSavings(CyleRa.Checkout.Model.Invoice.EstimatedSavings estimatedSavings)
        {
            this.estimatedSavings = estimatedSavings;
            // With visible savings the per-period value, the info icon and the product text are
            // shown; otherwise a default renewal message is shown and the icon and product text
            // are hidden.
            EstimatedSavingsValuePerTimePeriod.Text = estimatedSavings.IsEstimatedSavingsVisible
                                                          ? estimatedSavings.EstimatedSavingValuePerTimePeriod
                                                          : TeeTimeCheckoutFlowResource
                                                              .EstimatedSavingsRenewingDefaultMessage;
            EstimatedSavingsInfoIcon.Visibility = estimatedSavings.IsEstimatedSavingsVisible
                                                      ? ViewStates.Visible
                                                      : ViewStates.Gone;
            EstimatedSavingsWithProduct.Text = estimatedSavings.EstimatedSavingWithProduct;
            EstimatedSavingsWithProduct.Visibility = estimatedSavings.IsEstimatedSavingsVisible
                                                         ? ViewStates.Visible
                                                         : ViewStates.Gone;
        }

        protected virtual void EstimatedSavingsLayoutClicked(object sender, EventArgs e)
        {
            // With no savings loaded, or savings not visible, the click does nothing.
            if (estimatedSavings?.IsEstimatedSavingsVisible ?? false)
            {
                ShowActionDialog(TeeTimeCheckoutFlowResource.EstimatedSavings,
                                 estimatedSavings.EstimatedSavingsActionText,
                                 TeeTimeCheckoutFlowResource.Close, 0, "", "", false);
            }
        }

        public virtual void OnError(Exception ex) => ShowErrorDialog(ex);
        

        /// <summary>
        /// Lets the view model run code on the UI thread through this fragment.
        /// </summary>
        public virtual void InvokeActionOnUiThread(Action action)
        {
            if (this == null) return;
            RunOnUiThread(action);
        }
    }
}
