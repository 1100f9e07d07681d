/*
 * Shows one order's details in a fragment. Arguments read in OnCreate choose confirmation mode and
 * identify the order, and the view model is built with this fragment as its view manager.
 * OnCreateView finds every widget before asking the view model to load. Results come back through
 * OrderDetailResult, UpdateFacilityDetail, IsBusy and ShowError, which fill the order header, the
 * product, totals and payment lists, the course card and the call button. Pull-to-refresh repeats
 * the same load, and the view model's events are subscribed only between OnStart and OnStop.
 * Subclasses supply the order and vendor services, which must already be usable during OnCreate.
 */
using System;
using Android;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Core.App;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using CyleRa.Mobile.Models.DataContracts;
using Cylera.Mobile.Services.Common.Droid.Util;
using Cylera.Smart.Play.Droid.Base;
using Cylera.Smart.Play.Droid.Checkout;
using Cylera.Smart.Play.Droid.Checkout.Adapters;
using Cylera.Smart.Play.Droid.OrderDetails.Adapters;
using Cylera.Smart.Play.Model.Services.Orders;
using Cylera.Smart.Play.Model.Services.Vendor;
using Cylera.Smart.Play.ViewModels.Base;
using Cylera.Smart.Play.ViewModels.OrderDetail;
using Cylera.Smart.Play.ViewModels.OrderDetail.Data;
using Cylera.Smart.Play.ViewModels.Utils;
using CyleRa.SmartPlay.WebApi.Contracts;
using FFImageLoading;
namespace Cylera.Smart.Play.Droid.OrderDetails
{
    /// <summary>
    /// Implements the view-manager callbacks handed to the view model, and is also the refresh
    /// listener for its own swipe layout.
    /// </summary>
    public abstract class BaseOrderDetailFragment : BaseSmartPlayModuleFragment, IOrderDetailViewManager, SwipeRefreshLayout.IOnRefreshListener
    {

        /// <summary>
        /// Built in OnCreate by SetupViewModel, so every later lifecycle step can use it; it is
        /// disposed in Dismiss and in OnDestroy.
        /// </summary>
        protected OrderDetailViewModel viewModel;

        protected SwipeRefreshLayout swipeRefreshLayout;

        protected RecyclerView recyclerViewProduct;
        protected LinearLayoutManager layoutManagerProduct;

        protected RecyclerView recyclerViewTotals;
        protected LinearLayoutManager layoutManagerTotals;

        protected RecyclerView recyclerViewPayments;
        protected LinearLayoutManager layoutManagerPayments;

        protected AndroidX.AppCompat.Widget.Toolbar toolbar;

        /// <summary>
        /// Loading overlay switched by IsBusy; it is set to Gone rather than Invisible, so it takes
        /// no layout space when idle.
        /// </summary>
        protected FrameLayout loading;
        protected FrameLayout courseContainer;
        protected ImageView courseImage;
        protected TextView courseName;
        protected TextView courseAddress;

        protected AndroidX.ConstraintLayout.Widget.ConstraintLayout messageContainer;
        protected AndroidX.ConstraintLayout.Widget.ConstraintLayout orderDeliveredContainer;
        protected TextView orderDate;
        protected ImageView orderStatus;
        protected LinearLayout orderStatusContainer;
        protected TextView orderNumber;
        protected TextView callUs;
        protected TextView deliveryBy;
        protected TextView orderPlacedTextView;
        protected TextView deliveryMethodTextView;
        protected TextView deliveryMessageTextView;

        /// <summary>
        /// Shared by the phone permission request and the app-settings dialog, so OnDialogAction
        /// can tell that dialog apart from others, such as the error dialog, which uses 0.
        /// </summary>
        public int CallPhoneRequestCode { get { return 201; } }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Without arguments, Confirmation stays false, OrderId stays null and FacilityId stays
            // 0.
            if (Arguments != null)
            {
                Confirmation = Arguments.GetBoolean("Confirmation");
                OrderId = Arguments.GetString("OrderId");
                FacilityId = Arguments.GetLong("FacilityId");
            }

            // Runs after the arguments are read and before OnCreateView, whose Load call needs the
            // view model.
            SetupViewModel();
        }



        public override Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var mainView = inflater.Inflate(Cylera.Smart.Play.Droid.Resource.Layout.fragment_order_detail, container, false);

            SetupView(mainView);

            // Load is called only after SetupView, so the overlay, lists and text views that the
            // result and busy callbacks write to are already found.
            viewModel.Load();
            return mainView;
        }

        protected virtual void SetupView(View view)
        {
            swipeRefreshLayout = view.FindViewById<SwipeRefreshLayout>(Resource.Id.swipeToRefresh);
            swipeRefreshLayout.SetOnRefreshListener(this);

            // In confirmation mode the listener stays attached, but the pull gesture can no longer
            // start a refresh.
            if (Confirmation)
            {
                swipeRefreshLayout.Enabled = false;
            }


            SetupToolbar(view);
            SetupRecyclerview(view);

            courseImage = view.FindViewById<ImageView>(Resource.Id.course_image);
            courseName = view.FindViewById<TextView>(Resource.Id.course_name);
            courseAddress = view.FindViewById<TextView>(Resource.Id.course_address);
            orderPlacedTextView = view.FindViewById<TextView>(Resource.Id.orerPlacedTextView);
            deliveryMethodTextView = view.FindViewById<TextView>(Resource.Id.deliveryMethodTextView);
            deliveryMessageTextView = view.FindViewById<TextView>(Resource.Id.deliveryMessageTextView);



            courseContainer = view.FindViewById<FrameLayout>(Resource.Id.course_container);

            messageContainer = view.FindViewById<AndroidX.ConstraintLayout.Widget.ConstraintLayout>(Resource.Id.message_container);
            orderDeliveredContainer = view.FindViewById<AndroidX.ConstraintLayout.Widget.ConstraintLayout>(Resource.Id.order_delivered);
            orderDate = view.FindViewById<TextView>(Resource.Id.date);
            orderNumber = view.FindViewById<TextView>(Resource.Id.order_number);
            orderStatus = view.FindViewById<ImageView>(Resource.Id.imageView);
            orderStatusContainer = view.FindViewById<LinearLayout>(Resource.Id.imageViewContainer);
            deliveryBy = view.FindViewById<TextView>(Resource.Id.server_name);
            callUs = view.FindViewById<TextView>(Resource.Id.call_us);

            // Calling needs the phone permission. When it has not been asked yet here, or Android says
            // a rationale should be shown, it is requested; otherwise a dialog offers the app settings, and with the
            // permission already granted the call goes straight through.
            callUs.Click += (object sender, EventArgs l) =>
            {
                if (ContextCompat.CheckSelfPermission(Activity, Manifest.Permission.CallPhone) != Android.Content.PM.Permission.Granted)
                {
                    if (MayRequestPermission(Manifest.Permission.CallPhone))
                    {
                        ActivityCompat.RequestPermissions(Activity, new string[] { Manifest.Permission.CallPhone }, CallPhoneRequestCode);
                    }
                    else
                    {
                        ShowActionDialog(CommonText.PermissionModalTitle, CommonText.PermissionModalMessagesCallPhone, CommonText.PermissionModalAppSettingsButton, CallPhoneRequestCode, CommonText.ActionCloseText);
                    }
                }
                else
                {
                    // The permission is already held, so the call goes straight out; CallUsAction
                    // does nothing when no facility phone number is known.
                    CallUsAction();
                }
            };

            loading = view.FindViewById<FrameLayout>(Resource.Id.container_loading);
        }

        /// <summary>
        /// Each list gets its own vertical LinearLayoutManager, because a layout manager can be
        /// attached to only one RecyclerView. Adapters are set later, in OrderDetailResult.
        /// </summary>
        protected virtual void SetupRecyclerview(View view)
        {
            recyclerViewProduct = view.FindViewById<RecyclerView>(Resource.Id.recyclerview_product);
            layoutManagerProduct = new LinearLayoutManager(Activity.ApplicationContext, LinearLayoutManager.Vertical, false);
            recyclerViewProduct.SetLayoutManager(layoutManagerProduct);
            recyclerViewProduct.SetItemAnimator(new DefaultItemAnimator());

            recyclerViewTotals = view.FindViewById<RecyclerView>(Resource.Id.recyclerview_total);
            layoutManagerTotals = new LinearLayoutManager(Activity.ApplicationContext, LinearLayoutManager.Vertical, false);
            recyclerViewTotals.SetLayoutManager(layoutManagerTotals);
            recyclerViewTotals.SetItemAnimator(new DefaultItemAnimator());

            recyclerViewPayments = view.FindViewById<RecyclerView>(Resource.Id.recyclerview_payment);
            layoutManagerPayments = new LinearLayoutManager(Activity.ApplicationContext, LinearLayoutManager.Vertical, false);
            recyclerViewPayments.SetLayoutManager(layoutManagerPayments);
            recyclerViewPayments.SetItemAnimator(new DefaultItemAnimator());
        }

        protected virtual void SetupToolbar(View view)
        {
            toolbar = view.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);

            // Requires the host to be an AppCompatActivity. The toolbar becomes its support action
            // bar, which UpdatToolbarTitle later retitles.
            var activity = this.Activity as AppCompatActivity;
            activity.SetSupportActionBar(toolbar);

            if (Confirmation)
            {
                // Confirmation mode swaps the back arrow for a close icon; either one leads
                // through the navigation click to OnClose.
                activity.SupportActionBar.SetHomeAsUpIndicator(Cylera.Smart.Play.Droid.Resource.Drawable.ic_close_white_24dp);
            }

            activity.SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            activity.SupportActionBar.SetHomeButtonEnabled(true);

            toolbar.NavigationClick += (object sender, AndroidX.AppCompat.Widget.Toolbar.NavigationClickEventArgs e) =>
            {
                OnClose();
            };
        }

        protected virtual void UpdatToolbarTitle(string title)
        {
            var activity = this.Activity as AppCompatActivity;
            activity.SupportActionBar.Title = title;
        }

        protected virtual void OnClose()
        {
            // Runs on the main thread because it touches the activity. The view model is disposed
            // before the back press leaves the screen.
            InvokeActionOnMainThread(() =>
            {
                this.Dismiss();
                var activity = this.Activity as AppCompatActivity;
                activity.OnBackPressed();
            });
        }

        protected virtual void Dismiss()
        {
            viewModel.Dispose();
        }

        protected virtual void SetupViewModel()
        {
            // Hands this fragment to the view model as its IOrderDetailViewManager, together with
            // the services the subclass supplies.
            this.viewModel = new OrderDetailViewModel(this, orderService, vendorService);
        }

        /// <summary>
        /// Read from the Confirmation argument. When true, pull-to-refresh is off, a close icon is
        /// shown, and the facility comes from the active vendor facility instead of a status icon
        /// being set.
        /// </summary>
        public bool Confirmation { get; protected set; }

        public string OrderId { get; protected set; }

        public long FacilityId { get; protected set; }



        public void IsBusy(object sender, bool isBusy)
        {
            // The sender is ignored; only the flag decides whether the loading overlay shows.
            if (isBusy)
            {
                loading.Visibility = ViewStates.Visible;
            }
            else
            {
                loading.Visibility = ViewStates.Gone;
            }
        }

        public void OrderDetailResult(OrderDetail orderDetail, string title)
        {
            UpdatToolbarTitle(title);


            this.messageContainer.Visibility = ViewStates.Visible;
            courseContainer.Visibility = this.viewModel.ShowCourseImage ? ViewStates.Visible : ViewStates.Gone;


            // Formats the weekday, month, two-digit day and year, then the time with AM/PM. The ||
            // placeholder is swapped for "at" afterwards, because a literal "at" inside the
            // pattern would be read as format letters ("t" is the AM/PM designator).
            var stringDate = orderDetail.DateCreated.ToString("dddd, MMMM dd, yyyy || h:mm tt").Replace("||", "at");

            var point = ", ";
            var at = " at ";
            // indexStart marks the first ", ", which ends the weekday name; for "Friday, ..." it
            // is 6.
            var indexStart = stringDate.IndexOf(point, StringComparison.Ordinal);
            // When GetDateString yields text, that text replaces the weekday: everything from the
            // first ", " onward is kept, and the text is put in front of it.
            if (!string.IsNullOrEmpty(GetDateString(orderDetail.DateCreated)))
            {
                stringDate = stringDate.Substring(indexStart);
                stringDate = GetDateString(orderDetail.DateCreated) + stringDate;
            }
            var span = new SpannableStringBuilder(stringDate);
            // Each styled range needs its own span objects, because attaching the same span
            // instance a second time only moves it to the new range.
            var bold = new StyleSpan(TypefaceStyle.Bold);
            var bold2 = new StyleSpan(TypefaceStyle.Bold);

            var color = new Color(Context.GetColor(Cylera.Smart.Play.Droid.Resource.Color.grey_800));
            var spanColor = new ForegroundColorSpan(color);
            var spanColor2 = new ForegroundColorSpan(color);
            // 16 dp converted to pixels, since AbsoluteSizeSpan is given a pixel size here.
            var size = (int)System.Math.Round(dpToPx(Context, 16));

            var sizeSpan = new AbsoluteSizeSpan(size);
            var sizeSpan2 = new AbsoluteSizeSpan(size);

            // Recomputed because the prefix may have changed length. The styled ranges are the
            // text before the first ", " and everything after " at ", so the day label and the
            // time stand out while the date between them stays plain.
            indexStart = stringDate.IndexOf(point, StringComparison.Ordinal);
            var indexHour = stringDate.IndexOf(at, StringComparison.Ordinal);
            span.SetSpan(bold, 0, indexStart, SpanTypes.InclusiveInclusive);
            span.SetSpan(bold2, indexHour + at.Length, stringDate.Length, SpanTypes.InclusiveInclusive);

            span.SetSpan(spanColor, 0, indexStart, SpanTypes.InclusiveInclusive);
            span.SetSpan(spanColor2, indexHour + at.Length, stringDate.Length, SpanTypes.InclusiveInclusive);

            span.SetSpan(sizeSpan, 0, indexStart, SpanTypes.InclusiveInclusive);
            span.SetSpan(sizeSpan2, indexHour + at.Length, stringDate.Length, SpanTypes.InclusiveInclusive);

            orderDate.TextFormatted = span;
            orderNumber.Text = "Order # " + orderDetail.OrderNumber;

            // A fresh adapter is built for each result, replacing any adapter left from an earlier
            // load or refresh.
            var adapterProduct = new ProductOrderDetailAdapter(orderDetail.InvoiceItemList);
            recyclerViewProduct.SetAdapter(adapterProduct);
            RefreshViewAdapterSafely(recyclerViewProduct);


            var adapterTotal = new TotalInfoAdapter(orderDetail.FeeItemList);
            recyclerViewTotals.SetAdapter(adapterTotal);
            RefreshViewAdapterSafely(recyclerViewTotals);


            var paymentMethodAdapter = new PaymentMethodAdapter(orderDetail.PaymentMethodList);
            recyclerViewPayments.SetAdapter(paymentMethodAdapter);
            RefreshViewAdapterSafely(recyclerViewPayments);

            UpdateDeliveryMethodConfirmation(orderDetail.OrderDeliveryMethodConfirmation);


            // Confirmation mode takes the vendor service's active facility and refreshes the call
            // button from it, leaving the status icon as laid out; otherwise the icon follows the
            // order.
            if (Confirmation)
            {
                Facility = vendorService.ActiveFacility;
                UpdateCallUsContact();
            }
            else
            {
                // A delivered order shows the completed icon whatever its status. Otherwise
                // Pending shows accepted, Received shows preparing, and Completed or any other
                // status shows completed.
                if (this.viewModel.ShowOrderDelivered)
                {
                    orderStatus.SetImageResource(Resource.Drawable.ic_order_status_completed);
                }
                else
                {
                    switch (orderDetail.OrderStatus)
                    {
                        case OrderSmartPlayStatus.Pending:
                            orderStatus.SetImageResource(Resource.Drawable.ic_order_status_accepted);
                            break;

                        case OrderSmartPlayStatus.Received:
                            orderStatus.SetImageResource(Resource.Drawable.ic_order_status_preparing);
                            break;

                        case OrderSmartPlayStatus.Completed:
                            orderStatus.SetImageResource(Resource.Drawable.ic_order_status_completed);
                            break;

                        default:
                            orderStatus.SetImageResource(Resource.Drawable.ic_order_status_completed);
                            break;
                    }
                }
            }

            // A null or empty name hides the line and clears its text, so a refresh does not leave
            // an earlier name behind.
            if (!string.IsNullOrEmpty(orderDetail.DeliveryEmployeeName))
            {
                this.deliveryBy.Visibility = ViewStates.Visible;
                this.deliveryBy.Text = "Delivery by: " + orderDetail.DeliveryEmployeeName;
            }
            else
            {
                this.deliveryBy.Visibility = ViewStates.Gone;
                this.deliveryBy.Text = "";
            }
            // Both the overlay and the pull-to-refresh spinner end here, so a load started by a
            // refresh also clears its spinner.
            IsBusy(this, false);
            this.StopRefresh();
        }

        protected virtual void UpdateDeliveryMethodConfirmation(OrderDeliveryMethodConfirmation orderDeliveryMethodConfirmation)
        {

            // A missing delivery method counts as pickup, so the status icon row shows only for
            // Delivery.
            var isDelivery = (orderDeliveryMethodConfirmation.DeliveryMethod ?? DeliveryMethod.Pickup) == DeliveryMethod.Delivery;
            this.orderStatusContainer.Visibility = isDelivery ? ViewStates.Visible : ViewStates.Gone;
            this.orderPlacedTextView.Text = orderDeliveryMethodConfirmation.OrderPlacedMessage;
            // DeliveryMethodHtml is rendered as formatted text in compact mode instead of being
            // shown as raw markup.
            this.deliveryMethodTextView.TextFormatted = HtmlUtil.CreateHtmlSpan(orderDeliveryMethodConfirmation.DeliveryMethodHtml, FromHtmlOptions.ModeCompact);
            this.deliveryMessageTextView.Text = orderDeliveryMethodConfirmation.DeliveryMessage;
        }

        public void ShowError(ArgumentNullException argumentNullException)
        {
            // The exception is not inspected. Any error shows the generic unknown-error dialog
            // with code 0, which OnDialogAction ignores, and both progress indicators are stopped.
            IsBusy(this, false);
            ShowErrorAcknowledgeDialog(CommonText.ErrorUnknown, 0);
            this.StopRefresh();
        }

        /// <summary>
        /// Set by UpdateFacilityDetail, or in confirmation mode from the active facility; it is
        /// read for the call button text and for the call itself.
        /// </summary>
        protected FacilityDetail Facility { get; set; }

        public void UpdateFacilityDetail(FacilityDetail facilityDetail)
        {
            this.Facility = facilityDetail;

            // The name and address are filled only in the image's success callback, so they stay
            // as they were if the image fails to load. The call button is updated right away
            // either way.
            ImageService.Instance.LoadUrl(Facility.FullSizeImagePath)
                .Success((arg1, arg2) =>
                {
                    this.courseName.Text = Facility.Name;
                    this.courseAddress.Text = AddressWrapper.FullAddress(Facility.Address);
                }).
                Into(courseImage);

            UpdateCallUsContact();
        }

        public void OnRefresh()
        {
            // The swipe gesture reloads through the same Load path; OrderDetailResult or ShowError
            // stops the spinner afterwards.
            viewModel.Load();
        }

        protected virtual void StopRefresh()
        {
            swipeRefreshLayout.Refreshing = false;
        }


        /// <summary>
        /// Needs Facility to be set. In this class it is called only after Facility is assigned, in
        /// OrderDetailResult's confirmation branch and in UpdateFacilityDetail.
        /// </summary>
        protected virtual void UpdateCallUsContact()
        {
            callUs.Text = "Call Us " + PhoneNumberWrapper.FormatPhoneNumber(Facility.PhoneNumber);

        }

        /// <summary>
        /// ActionCall places the call directly and needs the CALL_PHONE permission, which the call
        /// button's click handler checks first. With no phone number, nothing happens.
        /// </summary>
        public virtual void CallUsAction()
        {
            if (this.Facility?.PhoneNumber != null)
            {
                var callIntent = new Intent(Intent.ActionCall);
                var uri = "tel:" + this.Facility.PhoneNumber;
                callIntent.SetData(Android.Net.Uri.Parse(uri));
                this.StartActivity(callIntent);
            }
        }

        /// <summary>
        /// Only the positive button of the permission dialog (code 201) opens the app's permission
        /// settings; its close button and every other dialog do nothing here.
        /// </summary>
        public override void OnDialogAction(int dialogCode, Android.Content.DialogButtonType buttonType)
        {
            if (dialogCode == this.CallPhoneRequestCode)
            {
                if (buttonType == DialogButtonType.Positive)
                {
                    AppPermissionsUtil.OpenAppPermissions(Context);
                }
            }
        }

        public override void OnStart()
        {
            // Subscribed while the fragment is started and unsubscribed in OnStop, so each
            // subscribe is paired with exactly one unsubscribe.
            this.viewModel?.SubscribeEvents();
            base.OnStart();
        }

        public override void OnStop()
        {
            this.viewModel?.UnsubscribeEvents();
            base.OnStop();
        }

        public override void OnDestroy()
        {
            // Disposal also happens here, which covers exits that never go through OnClose.
            this.viewModel?.Dispose();
            base.OnDestroy();
        }

        /// <summary>
        /// Read by SetupViewModel during OnCreate; vendorService is read again for the active
        /// facility in confirmation mode.
        /// </summary>
        public abstract ISmartPlayOrderService orderService { get; }


        public abstract ISmartPlayVendorService vendorService { get; }
    }
}
