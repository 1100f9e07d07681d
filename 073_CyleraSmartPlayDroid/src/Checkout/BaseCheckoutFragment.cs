/*
 * Runs the checkout screen as a fragment that creates a CheckoutViewModel in OnCreate, finds and
 * wires its views in SetupView, and then serves as that view model's view through the
 * ICheckoutViewManager callbacks for the invoice, payment option, user profile, delivery options,
 * busy state and errors. User input flows the other way. Phone edits arrive through the
 * ITextWatcher methods and go into viewModel.PhoneNumber, and plus and minus taps change
 * cachedQuantity until CartAction commits it to the selected product. Taps on the card and
 * place-order views go to ShowPaymentManager or viewModel.PlaceOrder. ValidatePhoneNumber is the
 * only code that makes the place-order button clickable, and it needs a valid number and a chosen
 * delivery method. Dialog answers come back through OnDialogAction, keyed by the request-code
 * constants.
 */
namespace Cylera.Smart.Play.Droid.Checkout
{
	using AndroidX.AppCompat.App;
	using AndroidX.ConstraintLayout.Widget;
	using AndroidX.Core.App;
	using AndroidX.Core.Content;
	using AndroidX.Core.Widget;
	using AndroidX.RecyclerView.Widget;
	using Android.Content;
	using Android.Content.PM;
	using Android.Graphics;
	using Android.Net;
	using Android.OS;
	using Android.Telephony;
	using Android.Text;
	using Android.Views;
	using Android.Widget;
	using FFImageLoading;
	using Cylera.Mobile.Services.Authentication;
	using Cylera.Mobile.Services.Authentication.Models;
	using Cylera.Mobile.Services.AuthenticationService;
	using Cylera.Smart.Play.Droid.Base;
	using Cylera.Smart.Play.Droid.Checkout.Adapters;
	using Cylera.Smart.Play.Droid.Menu.Adapters;
	using Cylera.Smart.Play.Model.Providers;
	using Cylera.Smart.Play.Model.Services.Devices;
	using Cylera.Smart.Play.Model.Services.Orders;
	using Cylera.Smart.Play.ViewModels.Base;
	using Cylera.Smart.Play.ViewModels.Checkout;
	using Cylera.Smart.Play.ViewModels.Checkout.Data;
	using Cylera.Smart.Play.ViewModels.Products.Data;
	using Cylera.Smart.Play.ViewModels.Utils;
	using CyleRa.SmartPlay.WebApi.Contracts;
	using System;
	using System.Threading.Tasks;
	using Toolbar = AndroidX.AppCompat.Widget.Toolbar;
	using AndroidX.AppCompat.Widget;
	using Com.Teldazo.Smrv;
	using Java.Lang;

	/// <summary>
	/// Subclasses supply the services and the payment and confirmation screens. The fragment also
	/// acts as its own text watcher on the phone field.
	/// </summary>
	public abstract class BaseCheckoutFragment : BaseSmartPlayModuleFragment, ICheckoutViewManager, ITextWatcher
	{
		#region Properties     
		/// <summary>
		/// These services are read by CreateViewModel during OnCreate, so an override must be able
		/// to return them by then.
		/// </summary>
		public abstract ISmartPlayOrderService OrderService { get; }
		public abstract ISmartPlayDevicesService DevicesService { get; }
        public abstract IAuthenticationService AuthenticationService { get; }
        public abstract IGnGeneralProvider GnGeneralProvider { get; }
        public abstract IGnPaymentProvider GnPaymentProvider { get; }
		/// <summary>
		/// Called from a card tap and from the positive button of the PaymentMethodRequestCode
		/// dialog.
		/// </summary>
		public abstract void ShowPaymentManager();
		public abstract void ShowConfirmationView(string orderId, long facilityId);
		
		#endregion
		/// <summary>
		/// The request codes are passed to ShowActionDialog and matched again in OnDialogAction.
		/// CallPhoneRequestCode is also the permission request code.
		/// </summary>
		public const int OrderEmptyRequestCode = 101;
		public const int CallPhoneRequestCode = 201;
		public const int PaymentMethodRequestCode = 502;
		public const int SessionExpiredRequestCode = 702;
		public const int ApiExceptionCode = 902;
		/// <summary>
		/// Set by IsBusy and cleared in OnClose before the back press.
		/// </summary>
		public bool IsBusyValue { get; set; } = false;
		protected CheckoutViewModel viewModel;
		/// <summary>
		/// While true, ScrollViewScrollChange leaves the soft keyboard open. It is set for one
		/// second after the keyboard is detected, so the fragment's own FullScroll does not close
		/// it.
		/// </summary>
		protected bool keepKeyBoard = false;
		protected SwipeMenuRecyclerView recyclerViewProduct;
		protected LinearLayoutManager layoutManagerProduct;
		protected RecyclerView recyclerViewTotals;
		protected LinearLayoutManager layoutManagerTotals;
	    protected Toolbar toolbar;
		protected FrameLayout loading;
		protected ConstraintLayout cardContainer;
		protected ImageView cardImage;
		protected TextView cardText;
		protected ConstraintLayout containerActionCart;
		protected TextView quantity, productName;
		protected ImageView btnPlus, btnMinus;
	    protected View btnClose;
	    protected TextView productPrice, btnAction;
		protected ProductItem productItemSelected;
		/// <summary>
		/// The pending quantity shown in the cart-action panel, kept between 0 and 20 by the plus
		/// and minus handlers. It reaches the product only through CartAction.
		/// </summary>
		protected int cachedQuantity;
        protected TextView callUs;
        protected TextView placeOrderBtn;
        protected EditText phoneNumber;
        protected View activityRootView;
        protected NestedScrollView scrollView;

	    /// <summary>
	    /// Each access runs a new FindViewById on the fragment's View, so these work only after the
	    /// view has been created.
	    /// </summary>
	    protected TextView DeliveryOptionsHeaderTV => View.FindViewById<TextView>(Resource.Id.deliveryOptionsHeaderTV);
	    protected ImageButton DeliveryOptionInfoButton => View.FindViewById<ImageButton>(Resource.Id.deliveryOptionInfoButton);
	    protected Button CourseDeliveryButton => View.FindViewById<Button>(Resource.Id.courseDeliveryButton);
	    protected Button PickUpButton => View.FindViewById<Button>(Resource.Id.pickUpButn);
	    protected View DisabledCourseDeliveryButton => View.FindViewById<View>(Resource.Id.courseDeliveryButton_disabled_whitewash);
	    protected View DisabledPickUpButton => View.FindViewById<View>(Resource.Id.pickUpButn_disabled_whitewash);

	    #region Android LifeCycle

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			viewModel = CreateViewModel();

		    // When the fragment is recreated from saved state with no active facility, or with no
		    // view model, the host activity is finished instead of showing an empty checkout.
		    if (savedInstanceState != null)
		    {
		        if (viewModel?.VendorService.ActiveFacility == null)
		        {
		            Activity.Finish();
		        }
		    }
		}

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
	        var view = inflater.Inflate(Resource.Layout.fragment_smart_play_checkout, container, false);
			// A failure in SetupView is shown as a dialog and the view is still returned, so some
			// view fields can stay null. OnResume checks for that.
			try
			{
				SetupView(view);
			}
			catch (System.Exception ex)
			{
				ShowErrorAcknowledgeDialog(ex.Message);
			}

			return view;
	    }

		/// <summary>
		/// Override this to supply a different view model. It runs once in OnCreate.
		/// </summary>
		protected virtual CheckoutViewModel CreateViewModel() => new CheckoutViewModel(this, OrderService, AuthenticationService, GnGeneralProvider, GnPaymentProvider);

		/// <summary>
		/// The toolbar, list and cart-panel setup run first, and GetDeliveryOptions runs last,
		/// after every view field the callbacks touch has been found.
		/// </summary>
		protected virtual void SetupView(View view)
		{
			SetupToolbar(view);
			SetupRecyclerview(view);
			SetupLayoutCartAction(view);
			var courseImage = view.FindViewById<ImageView>(Resource.Id.course_image);
			TextView courseName = view.FindViewById<TextView>(Resource.Id.course_name);
			TextView courseAddress = view.FindViewById<TextView>(Resource.Id.course_address);
			scrollView = view.FindViewById<NestedScrollView>(Resource.Id.scrollView);
			
			// The course name and address are filled in only inside the image-load Success
			// callback. If the image fails to load, those text views keep their layout values.
			ImageService.Instance.LoadUrl(viewModel.GetFacility().FullSizeImagePath)
				.Success((x, y) =>
				{
					courseName.Text = viewModel.GetFacility().Name;
					courseAddress.Text = AddressWrapper.FullAddress(viewModel.GetFacility().Address);
				})
				.Into(courseImage);
			scrollView.ScrollChange += ScrollViewScrollChange;
			
			cardContainer = view.FindViewById<ConstraintLayout>(Resource.Id.card_container);
	        cardImage = view.FindViewById<ImageView>(Resource.Id.image_card);
	        cardText = view.FindViewById<TextView>(Resource.Id.number_card);
	        cardText.Text = CommonText.SelectPayment;
	        Color cardColor = new Color(Context.GetColor(Resource.Color.red_notification));
	        cardText.SetTextColor(cardColor);
	        cardContainer.Click += (e, it) =>
	        {
				// The container stays unclickable until OnResume re-enables it, so repeated taps
				// cannot open the payment manager twice.
				cardContainer.Clickable = false;
				ShowPaymentManager();
			};
			
			placeOrderBtn = view.FindViewById<TextView>(Resource.Id.btn_place_order);
			placeOrderBtn.Click += (e, it) =>
			{
				// Only ValidatePhoneNumber makes the button clickable again, so a second tap
				// cannot place a second order meanwhile.
				placeOrderBtn.Clickable = false;
				viewModel.PlaceOrder();
			};
			
			callUs = view.FindViewById<TextView>(Resource.Id.call_us);
			callUs.Text = $"Call Us {PhoneNumberWrapper.FormatPhoneNumber(viewModel.GetFacility().PhoneNumber)}";
			callUs.Click += (e, it) =>
			{
				// On the first request from this screen, or if the rationale flag is set, the system
				// dialog can still be shown, so the permission is requested. Otherwise the request would be silently denied,
				// so the user is sent toward app settings through the dialog handled in
				// OnDialogAction.
				if (ContextCompat.CheckSelfPermission(Activity, Android.Manifest.Permission.CallPhone) != Permission.Granted)
				{
					if (MayRequestPermission(Android.Manifest.Permission.CallPhone))
					{
						ActivityCompat.RequestPermissions(Activity, new[] { Android.Manifest.Permission.CallPhone }, CallPhoneRequestCode);
					}
					else
					{
						ShowActionDialog(CommonText.PermissionModalTitle, CommonText.PermissionModalMessagesCallPhone, CommonText.PermissionModalAppSettingsButton, CallPhoneRequestCode, CommonText.ActionCloseText, "", false);
					}
				}
				else
				{
					CallUsAction();
				}
			};
			
			phoneNumber = view.FindViewById<EditText>(Resource.Id.phone_number);
			// The formatting watcher reshapes the text. Because the fragment is also registered,
			// each edit reaches AfterTextChanged and is copied into the view model.
			phoneNumber.AddTextChangedListener(new PhoneNumberFormattingTextWatcher());
			phoneNumber.AddTextChangedListener(this);
			activityRootView  = view.FindViewById(Resource.Id.activityRoot);
		    activityRootView.ViewTreeObserver.GlobalLayout += (sender, e) =>
		    {
			    // A large gap between the window root's height and this layout's height is taken
			    // as the soft keyboard. For example, a 2000 px root and a 1200 px layout give 800,
			    // which passes if dpToPx returns 550 for 200.
			    var heightDiff = activityRootView.RootView.Height - activityRootView.Height;
			    if (heightDiff > dpToPx(Context, 200)) // if more than 200 dp, it's probably a keyboard...
			    {
					// FullScroll raises ScrollChange, which would hide the keyboard. The flag
					// suppresses that, and the delayed action clears it after 1000 ms.
					keepKeyBoard = true;
				    scrollView.FullScroll(FocusSearchDirection.Down);
				    var handler = new Handler();
				    Action fullscrollAction = () => { keepKeyBoard = false; };
				    handler.PostDelayed(fullscrollAction, 1000);
				}
		    };
		    
			loading = view.FindViewById<FrameLayout>(Resource.Id.container_loading);
			
			viewModel.GetDeliveryOptions();
		}

        protected virtual void ScrollViewScrollChange(object sender, NestedScrollView.ScrollChangeEventArgs e)
        {
	        // Any scroll closes the cart-action panel, even one the code started itself.
	        containerActionCart.Visibility = ViewStates.Gone;
	        if(!keepKeyBoard)
		        HideKeyboard();
        }

        public virtual void CallUsAction()
        {
			// ActionCall dials at once and needs the CALL_PHONE permission, which the call-us
			// click handler checks before calling this.
			Intent intent = new Intent(Intent.ActionCall);
			string url = $"tel:{viewModel.GetFacility().PhoneNumber}";
			intent.SetData(Android.Net.Uri.Parse(url));
			StartActivity(intent);
		}

		/// <summary>
		/// A valid number restores the normal background but enables ordering only when a delivery
		/// method is set. For example, a valid number with NotSet leaves the button as it was. A
		/// null or invalid number always disables the button and marks the field red.
		/// </summary>
		public virtual void ValidatePhoneNumber()
		{
			if (viewModel.PhoneNumber != null && PhoneNumberWrapper.ValidatePhoneNumber2(viewModel.PhoneNumber))
			{
				phoneNumber.SetBackgroundResource(Resource.Drawable.sh_phone_background);
				if (viewModel.SelectedDeliveryMethod != DeliveryMethod.NotSet)
				{
					placeOrderBtn.Clickable = true;
					placeOrderBtn.SetBackgroundResource(Resource.Drawable.sh_green_button_effect);
				}
			}
			else
			{
				phoneNumber.SetBackgroundResource(Resource.Drawable.sh_phone_background_error);
				placeOrderBtn.Clickable = false;
				placeOrderBtn.SetBackgroundResource(Resource.Drawable.sh_grey_button_effect);
			}
		}

		protected virtual void SetupRecyclerview(View view)
		{
			recyclerViewProduct = view.FindViewById<SwipeMenuRecyclerView>(Resource.Id.recyclerview_product);
			// Both lists use vertical LinearLayoutManagers built on the application context.
			layoutManagerProduct = new LinearLayoutManager(Activity.ApplicationContext) { Orientation = RecyclerView.Vertical };
			recyclerViewProduct.SetLayoutManager(layoutManagerProduct);
			recyclerViewProduct.SetItemAnimator(new DefaultItemAnimator());

			recyclerViewTotals = view.FindViewById<RecyclerView>(Resource.Id.recyclerview_total);
			layoutManagerTotals = new LinearLayoutManager(Activity.ApplicationContext) { Orientation = RecyclerView.Vertical };
			recyclerViewTotals.SetLayoutManager(layoutManagerTotals);
			recyclerViewTotals.SetItemAnimator(new DefaultItemAnimator());
		}

	    protected virtual void SetupToolbar(View view)
	    {
			toolbar = view.FindViewById<Toolbar>(Resource.Id.toolbar);
			// The host must be an AppCompatActivity, because the cast result is used without a
			// check.
			var act = Activity as AppCompatActivity;
			act.SetSupportActionBar(toolbar);
			act.SupportActionBar.Title = CommonText.CheckoutTitle;
			act.SupportActionBar.SetDisplayHomeAsUpEnabled(true);
			act.SupportActionBar.SetHomeButtonEnabled(true);
			toolbar.NavigationClick += (sender, e) =>
			{
				// The toolbar's up arrow closes the checkout through the same path as the
				// empty-order and API-error dialogs.
				OnClose();
			};
	    }

		protected virtual void SetupLayoutCartAction(View view)
		{
			// The cart-action panel edits one product's quantity. SelectItem fills and shows it,
			// and the close button, CartAction and any scroll hide it.
			containerActionCart = view.FindViewById<ConstraintLayout>(Resource.Id.cart_action);

			productName = view.FindViewById<TextView>(Resource.Id.name);
			quantity = view.FindViewById<TextView>(Resource.Id.quantity);

			btnClose = view.FindViewById(Resource.Id.close);
			btnPlus = view.FindViewById<ImageView>(Resource.Id.add);
			btnMinus = view.FindViewById<ImageView>(Resource.Id.remove);

			btnAction = view.FindViewById<TextView>(Resource.Id.action_button);
			productPrice = view.FindViewById<TextView>(Resource.Id.price);

			btnClose.Click += (e, it) =>
			{
				containerActionCart.Visibility = ViewStates.Gone;
			};

			btnPlus.Click += (e, it) =>
			{
				AddProductQuantity();
			};

			btnMinus.Click += (e, it) =>
			{
				ReduceProductQuantity();
			};

			btnAction.Click += (e, it) =>
			{
				CartAction();
			};
		}

		protected virtual void OnClose()
		{
			// The cart is reloaded before the view model is disposed. The dispose, busy reset and
			// back press then run together on the main thread.
			viewModel.ReloadCart();
			InvokeActionOnMainThread(() => 
			{
				Dismiss();
				var activity = Activity as AppCompatActivity;
				IsBusyValue = false;
				activity.OnBackPressed();
			});
		}

	    protected virtual void Dismiss()
		{
            // Runs from OnClose and from OnDestroy.
            viewModel.Dispose();
        }

		protected virtual void AddProductQuantity()
		{
			if (productItemSelected != null)
			{
				// The cap is 20. At 19 a tap makes it 20, and the next tap shows the error dialog
				// instead.
				if (cachedQuantity < 20)
				{
					cachedQuantity++;
					UpdateProductQuantityView(cachedQuantity);
				}
				else
				{
					ShowErrorAcknowledgeDialog("Max quantity is reached");
				}
			}
		}

		protected virtual void ReduceProductQuantity()
		{
			// The quantity stops at 0, which UpdateProductQuantityView turns into a remove action.
			if (productItemSelected != null && cachedQuantity > 0)
			{
				cachedQuantity--;
				UpdateProductQuantityView(cachedQuantity);
			}
		}

		protected virtual void CartAction()
		{
			// Only a changed quantity is written to the item and pushed to the cart. The panel
			// closes either way.
			if (productItemSelected.Quantity != cachedQuantity)
			{
				productItemSelected.Quantity = cachedQuantity;
				if (productItemSelected != null)
				{
					productItemSelected.ModifyQuantityOnCart();
				}
			}
			containerActionCart.Visibility = ViewStates.Gone;
		}

		public virtual void UpdateProductQuantityView(int cant)
		{
			quantity.Text = cant.ToString();
			// There are three cases. For example, with an item quantity of 3, a count of 0 gives
			// the red remove button, 2 gives an active modify button, and 3 gives a grey
			// unclickable modify button.
			if (cant == 0)
			{
				btnAction.Clickable = true;
				btnAction.Text = CommonText.RemoveCartButton;
				btnAction.SetBackgroundResource(Resource.Drawable.sh_red_button_effect);
			}
			else if (productItemSelected.Quantity != cant)
			{
				btnAction.Clickable = true;
				btnAction.Text = CommonText.ModifyCartButton;
				btnAction.SetBackgroundResource(Resource.Drawable.sh_primary_button_effect);
			}
			else if (productItemSelected.Quantity == cant)
			{
				btnAction.Clickable = false;
				btnAction.Text = CommonText.ModifyCartButton;
				btnAction.SetBackgroundResource(Resource.Drawable.sh_grey_button_effect);
			}
		}

		public void ShowSessionExpiredMessage()
		{
            // The loading overlay is hidden first so the dialog is not shown behind it.
            IsBusy(this, false);
			ShowActionDialog(GnGeneralProvider.SessionExpiredMessageTitle, GnGeneralProvider.SessionExpiredMessageText, GnGeneralProvider.SessionExpiredMessageAction, SessionExpiredRequestCode, "", "", true);
		}

        #endregion

        #region iCheckoutView methods

		public string CustomerPhoneNumber { get; set; }
		public string FacilityPhoneNumber { get; set; }

		public virtual void IsBusy(object sender, bool isBusy)
		{
			// Requires loading to have been found in SetupView.
			IsBusyValue = isBusy;
			if (isBusy)
			{
				loading.Visibility = ViewStates.Visible;
			}
			else
			{
				loading.Visibility = ViewStates.Gone;
			}
		}

		public virtual void OnInvoiceResult(Invoice invoice)
		{
            try
			{
				// Each invoice replaces both adapters rather than updating them. The phone check
				// runs afterwards so the button state matches the new data.
				ProductAdapter adapter = new ProductAdapter(invoice.InvoiceItemList);
				recyclerViewProduct.SetAdapter(adapter);
				RefreshViewAdapterSafely(recyclerViewProduct);

				TotalInfoAdapter totalsAdapter = new TotalInfoAdapter(invoice.FeeItemList);
				recyclerViewTotals.SetAdapter(totalsAdapter);
				RefreshViewAdapterSafely(recyclerViewTotals);
				
				View initialNameView = recyclerViewProduct.GetChildAt(0);
				ValidatePhoneNumber();
	        }
	        catch (System.Exception ex)
	        {
		        ShowErrorAcknowledgeDialog(ex.Message);
	        }
		}

		public virtual void SelectItem(string productId)
		{
			ProductAdapter adapter = recyclerViewProduct.GetAdapter() as ProductAdapter;
			// The match is by Id. If no item matches, productItemSelected keeps its previous value
			// and the panel shows that item.
			foreach (var item in adapter.Items)
			{
				if (item.Id == productId)
				{
					productItemSelected = item as ProductItem;
					break;
				}
			}
			productName.Text = productItemSelected.Name;
			productPrice.Text = productItemSelected.Price + " ea";

			// The action starts disabled, because the cached quantity equals the item's quantity
			// until plus or minus is tapped.
			btnAction.Clickable = false;
			btnAction.Text = CommonText.ModifyCartButton;
			btnAction.SetBackgroundResource(Resource.Drawable.sh_grey_button_effect);

			quantity.Text = productItemSelected.Quantity.ToString();
			cachedQuantity = productItemSelected.Quantity;
			containerActionCart.Visibility = ViewStates.Visible;
		}

		public virtual void OrderIsEmptyAction()
		{
			ShowActionDialog(CommonText.ErrorPopupCartEmptyTitle, CommonText.ErrorPopupCartEmptyMessage, CommonText.AcknowledgeDialogAction, OrderEmptyRequestCode, "", "", false);
		}

		public virtual void OnPaymentOptionResult(PaymentOptionItem paymentOption)
		{
			if (paymentOption != null)
			{
				cardImage.Visibility = ViewStates.Visible;
				// The four card names are compared case-insensitively. Any other type leaves the
				// image visible with whatever drawable it already had.
				if (paymentOption.Type.Equals("Visa", System.StringComparison.CurrentCultureIgnoreCase))
				{
					cardImage.SetImageResource(Resource.Drawable.ic_card_visa);
				}
				else if (paymentOption.Type.Equals("MasterCard", System.StringComparison.CurrentCultureIgnoreCase))
				{
					cardImage.SetImageResource(Resource.Drawable.ic_card_master);
				}
				else if (paymentOption.Type.Equals("AMEX", System.StringComparison.CurrentCultureIgnoreCase))
				{
					cardImage.SetImageResource(Resource.Drawable.ic_card_amex);
				}
				else if (paymentOption.Type.Equals("Discover", System.StringComparison.CurrentCultureIgnoreCase))
				{
					cardImage.SetImageResource(Resource.Drawable.ic_card_discovery);
				}
				Color cardColor = new Color(Context.GetColor(Resource.Color.grey_600));
				cardText.SetTextColor(cardColor);
				cardText.Text = paymentOption.LastFour;
			}
			else
			{
				// With no payment option, the red select-payment prompt shown by SetupView comes
				// back.
				Color cardColor = new Color(Context.GetColor(Resource.Color.red_notification));
				cardText.SetTextColor(cardColor);
				cardImage.Visibility = ViewStates.Gone;
				cardText.Text = CommonText.SelectPayment;
			}
		}

		public virtual void OnUserProfileResult(UserProfile userProfile)
		{
			// The text comes from viewModel.PhoneNumber, not from the userProfile argument.
			// Setting it also fires AfterTextChanged.
			phoneNumber.Text = viewModel.PhoneNumber;
			ValidatePhoneNumber();
		}

		public virtual void ShowError(System.Exception ex, string message)
		{
			ShowErrorAcknowledgeDialog(message);
		}

		#endregion

		public override void OnDialogAction(int dialogCode, DialogButtonType buttonType)
		{
			// An empty cart or an API error closes the screen. For the other codes, the action
			// depends on the button pressed.
			if (dialogCode == OrderEmptyRequestCode || dialogCode == ApiExceptionCode)
			{
				OnClose();
			}
			else if (dialogCode == CallPhoneRequestCode)
			{
				if (buttonType == DialogButtonType.Positive)
				{
					// The positive button of the permission dialog opens the app's settings, where
					// the denied call permission can be granted.
					AppPermissionsUtil.OpenAppPermissions(Context);
				}
			}
			else if (dialogCode == PaymentMethodRequestCode)
			{
				if (buttonType == DialogButtonType.Positive)
				{
					ShowPaymentManager();
				}
			}
			else if (dialogCode == SessionExpiredRequestCode)
			{
				// The session check runs on the thread pool, and its task is not awaited.
				Task.Run(() => OrderService.VendorService.ValidateSessionExpirationAsync(true));
			}
		}

		public void AfterTextChanged(IEditable editable)
		{
			// Every edit, including the formatting watcher's changes, updates the view model and
			// re-runs validation.
			viewModel.PhoneNumber = editable.ToString();
			ValidatePhoneNumber();
		}

		public void BeforeTextChanged(ICharSequence s, int start, int count, int after)
		{
			
		}

		public void OnTextChanged(ICharSequence s, int start, int before, int count)
		{
			
		}

		#region Lifecycle Methods

		public override void OnStart()
		{
			// Event subscription follows visibility. Subscribing here and unsubscribing in OnStop
			// keeps the view model from calling back into a stopped fragment.
			viewModel?.SubscribeEvents();
            base.OnStart();
		}

		public override void OnStop()
		{
			viewModel?.UnsubscribeEvents();
            base.OnStop();
		}

		/// <summary>
		/// A missing active facility finishes the activity without calling Load.
		/// placeOrderBtn and cardContainer are null if SetupView failed early, hence the checks.
		/// </summary>
		public override void OnResume()
		{
            base.OnResume();
            if (viewModel?.VendorService.ActiveFacility == null)
            {
                Activity.Finish();
            }
            else
            {
	            // Load runs on every resume, so data is refreshed after returning from the payment
	            // manager or app settings.
	            viewModel.Load();
	            if (placeOrderBtn != null)
	            {
		            ValidatePhoneNumber();
	            }

	            if (cardContainer != null)
		            cardContainer.Clickable = true;
            }
		}

		public override void OnDestroy()
		{
			// Disposes the view model before the base class tears down.
			Dismiss();	
            base.OnDestroy();	
		}

		#endregion

		#region Delivery Options Implementation

		public virtual void SetupDeliveryOptions(DeliveryOptionsInfo deliveryOptions)
		{
		    // Each option's availability both disables its button and shows the whitewash overlay
		    // over it. Taps are passed to deliveryOptions rather than handled here.
		    DeliveryOptionsHeaderTV.Text = deliveryOptions.HeaderText.ToUpper();
		    
			DeliveryOptionInfoButton.Click += (e, it) =>
			{
				deliveryOptions.DeliveryInfoButtonClick();
			};
			
			CourseDeliveryButton.Text = deliveryOptions.DeliveryButtonTitle;
			PickUpButton.Text = deliveryOptions.PickUpButtonTitle;

		    DisabledPickUpButton.Visibility = deliveryOptions.IsPickupAvaliable ? ViewStates.Gone : ViewStates.Visible;
		    DisabledCourseDeliveryButton.Visibility = deliveryOptions.IsDeliveryAvaliable ? ViewStates.Gone : ViewStates.Visible;

		    CourseDeliveryButton.Enabled = deliveryOptions.IsDeliveryAvaliable;
		    PickUpButton.Enabled = deliveryOptions.IsPickupAvaliable;
		    
			CourseDeliveryButton.Click += (e, it) =>
			{
				deliveryOptions.DeliveryOptionSelected(DeliveryMethod.CourseStaffDelivers);
			};
			
			PickUpButton.Click += (e, it) =>
			{
				deliveryOptions.DeliveryOptionSelected(DeliveryMethod.PickUpOnSite);
			};
		}
		
        public virtual void DeliveryOptionSelected(DeliveryMethod deliveryOption)
		{
			// Only the two known methods change the button styles. Any other value leaves them as
			// they are but still re-runs validation.
			switch (deliveryOption)
			{
				case DeliveryMethod.PickUpOnSite:
					SetSelectedReadyButton(PickUpButton, CourseDeliveryButton);
					break;
				
				case DeliveryMethod.CourseStaffDelivers:
					SetSelectedReadyButton(CourseDeliveryButton, PickUpButton);
					break;
			}
			// Choosing a method can complete the place-order conditions, so the button state is
			// recomputed.
			ValidatePhoneNumber();
		}
		
		public virtual void ShowDeliveryInfoBottomSheet(string deliveryOptionBottomSheetTitle, string deliveryOptionBottomSheetHtml)
		{
			var infoBottomSheetFragment = new DeliveryOptionInfoBottomSheetFragment(deliveryOptionBottomSheetTitle, deliveryOptionBottomSheetHtml);
			// The fragment's class name is used as the transaction tag.
			infoBottomSheetFragment.Show(FragmentManager, nameof(DeliveryOptionInfoBottomSheetFragment));
		}
		
        /// <summary>
        /// Gives the chosen button the filled primary style and the other the outlined style with
        /// primary-coloured text.
        /// </summary>
        void SetSelectedReadyButton(Button selectedutton, Button notSelectedButton)
        {
            selectedutton.SetBackgroundResource(Resource.Drawable.sh_primary_button_effect);
            selectedutton.SetTextColor(Color.White);
            notSelectedButton.SetBackgroundResource(Resource.Drawable.sh_button_outline);
            notSelectedButton.SetTextColor(Context.Resources.GetColor(Resource.Color.primary));
        }
        #endregion
    }
}
