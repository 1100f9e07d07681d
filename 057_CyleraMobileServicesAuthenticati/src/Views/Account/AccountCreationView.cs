/*
 * A fragment that walks a user through a three-step sign-up: account credentials, then personal
 * details, then location, with one step per child of a ViewAnimator. The Continue button reads the
 * current step's fields and passes them to the view model, which reports back through the
 * IAccountCreationViewManager methods here. ShowPersonalInfoForm and ShowLocationInfoForm advance
 * a step through GoNext, and failures open an error dialog. Back presses go to GoBack so they undo
 * a step first. Countries load on a background task, and picking a country loads its states and
 * sets which location fields are visible.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Text.Method;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using CyleRa.Services.CountryStateDataService;
using CyleRa.Mobile.Models.DataContracts;
using Cylera.Mobile.Services.Authentication.Droid.Utils;
using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Mobile.Services.Authentication.Providers;
using Cylera.Mobile.Services.Authentication.ViewModels;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Mobile.Services.Common.Droid.Util;
using Cylera.Mobile.Services.Common.Exceptions;
using Cylera.Mobile.Services.Common.Managers;
using CyleRa.Mobile.GeoData.Service;
using Fragment = Android.Support.V4.App.Fragment;
using AlertDialog = Android.App.AlertDialog;
using Toolbar = Android.Support.V7.Widget.Toolbar;
using AppCompatActivity = AndroidX.AppCompat.App.AppCompatActivity;
using ViewBlocker = Cylera.Mobile.TeetimeResult.Droid.ViewBlocker;

namespace Cylera.Mobile.Services.Authentication.Droid.Views.Account
{
	/// <summary>
	/// A subclass must supply the services below, because OnCreate builds the view model from
	/// AccountValidationService and OptInSettings, and the country load uses DefaultCountryService
	/// and LocationLookupService.
	/// </summary>
	public abstract class AccountCreationView: Fragment, IAccountCreationViewManager
	{
		/// <summary>
		/// Assigned in OnCreate only while still null, so a repeated OnCreate on the same instance
		/// keeps the existing view model.
		/// </summary>
		protected AccountCreationViewModel viewModel;
		private IBackPressActivityOverride backPress;
		/// <summary>
		/// Zero-based step index: 0 is account, 1 is personal and 2 is location. It must stay equal
		/// to the ViewAnimator's displayed child, because GoBack sets DisplayedChild from it and
		/// the Continue handler switches on it.
		/// </summary>
		private int position;
		private ViewAnimator viewAnimator;
		private Button continueBtn;
		private ImageView imageViewStep;
		private CountrySpinnerAdapter adapterCountry;
		private StateSpinnerAdapter adapterState;
		private Switch optinSwitch;
		TextView termsCondText;
		TextView optinMainCopy;
		TextView optinHeader;

		/// <summary>
		/// Set by LoadStates from the selected country and cleared when the prompt row at position
		/// 0 is chosen; countryCode is what the location step submits.
		/// </summary>
		string countryCode;
		string countryName;
		/// <summary>
		/// Set by the state spinner's listener and null while the prompt row is selected.
		/// </summary>
		string stateProvinceCode;
		protected abstract AccountValidationService AccountValidationService { get; }
		protected abstract CustomerOptInSettings OptInSettings {get;}
		protected abstract IDefaultCountryService DefaultCountryService { get; }
		protected abstract ILocationLookupService LocationLookupService { get; }
		public abstract IAccountCreationConfigurationProvider ConfigurationProvider { get; }

		/// <summary>
		/// Shows the authentication view.
		/// </summary>
		protected abstract void ShowAuthenticationView();

		/// <summary>
		/// Cache key passed to GetCountriesAsync with the country request.
		/// </summary>
		string CacheKeyCountries => "CacheKeyCountries";
		string CacheKeyStates => "CacheKeyStates";

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			// CreateViewModel runs only when no view model exists yet.
			viewModel = viewModel ?? CreateViewModel();

			//we need to override backpress to handle it inside our view logic.
			backPress = Activity as IBackPressActivityOverride;
			// The host activity must implement IBackPressActivityOverride, or the cast yields null
			// and this line throws. GoBack's result tells whether a step was undone: false on step
			// 0, true otherwise.
			backPress.ShouldOverrideBackPress = () => GoBack();

			// A fresh map lets each step's first-display hook fire again for this creation of the
			// fragment.
			_stepScreenViewMap = new Dictionary<int, bool>();

			//we handle back pressing only inside application
			position = 0;

			// Reports step 0 as shown, which fires OnStepIndex(0) once.
			OnStepIndexChanged(position);
		}

		/// <summary>
		/// Create viewmodel instance. 
		/// </summary>
		/// <returns>A new viewmodel instance</returns>
		private AccountCreationViewModel CreateViewModel()
		{
			// The view model receives this fragment as its manager, so validation results come
			// back through the On and Show methods below.
			return new AccountCreationViewModel(this, AccountValidationService, OptInSettings)
			{
				FinalAuthenticationTask = FinalAuthenticationTask
			};
		}

		/// <summary>
		/// Final step create operation - from apps to override
		/// </summary>
		protected virtual Task FinalAuthenticationTask()
		{
			// Subclasses override this to supply the final task; the base returns null.
			return null;
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			// attachToRoot is false because the fragment manager attaches the returned view
			// itself.
			var view = inflater.Inflate(Resource.Layout.fragment_account_creation, container, false);

			optinSwitch = view.FindViewById<Switch>(Resource.Id.optin_switch);
			termsCondText = view.FindViewById<TextView>(Resource.Id.optin_sub_header);
			viewAnimator = view.FindViewById<ViewAnimator>(Resource.Id.viewAnimator);
			continueBtn = view.FindViewById<Button>(Resource.Id.continueButton);
			imageViewStep = view.FindViewById<ImageView>(Resource.Id.imageViewStep);

			optinMainCopy = view.FindViewById<TextView>(Resource.Id.optin_desc);
			optinHeader = view.FindViewById<TextView>(Resource.Id.optin_header);

			var isEmailOptInEnabled = viewModel.EmailOptInEnabled;

			// With opt-in disabled, the description, switch and header are hidden, though the
			// description text is still set below.
			if(!isEmailOptInEnabled)
            {
				optinMainCopy.Visibility = ViewStates.Gone;
				optinSwitch.Visibility = ViewStates.Gone;
				optinHeader.Visibility = ViewStates.Gone;
			}

			// The FromHtml overload with flags exists from API 24; older versions use the
			// single-argument overload.
			if (Build.VERSION.SdkInt >= BuildVersionCodes.N)
			{
				optinMainCopy.TextFormatted = Html.FromHtml(viewModel.EmailOptInLabelHtml, FromHtmlOptions.ModeCompact);
			}
			else
			{
				optinMainCopy.TextFormatted = Html.FromHtml(viewModel.EmailOptInLabelHtml);
			}

			// The description is made tappable only when there is non-blank pop-up text to show.
			var showOptinPopup = !string.IsNullOrWhiteSpace(viewModel.EmailOptInPopUpText);

			if (showOptinPopup)
			{
				optinMainCopy.Click += OnOptinMainCopyClick;
			}

			if (Build.VERSION.SdkInt >= BuildVersionCodes.N)
			{
				termsCondText.TextFormatted = Html.FromHtml(viewModel.TermsAndPrivacyHtml, FromHtmlOptions.ModeCompact);
			}
			else
			{
				termsCondText.TextFormatted = Html.FromHtml(viewModel.TermsAndPrivacyHtml);
			}

			termsCondText.SetLinkTextColor (Android.Graphics.Color.White); 
			// LinkMovementMethod makes the anchors in the terms HTML respond to taps.
			termsCondText.MovementMethod = new LinkMovementMethod();

			// Continue only submits the current step's fields and never advances by itself. The
			// step changes only when the view model calls ShowPersonalInfoForm or
			// ShowLocationInfoForm; on failure an error dialog appears instead.
			continueBtn.Click += (object sender, EventArgs e) =>
		  	{
				switch (position)
				{
					case 0:
						var emailEd = view.FindViewById<EditText>(Resource.Id.emailEd);
						var usernameEd = view.FindViewById<EditText>(Resource.Id.usernameEd);
						var passwordEd = view.FindViewById<EditText>(Resource.Id.passwordEd);

						viewModel.ValidateAccountInfo(emailEd.Text, passwordEd.Text, usernameEd.Text);
						break;

					case 1:
						var firstNameEd = view.FindViewById<EditText>(Resource.Id.firstNameEd);
						var lastNameEd = view.FindViewById<EditText>(Resource.Id.lastNameEd);
						var phoneNumberEd = view.FindViewById<EditText>(Resource.Id.phoneNumberEd);
						var ageSwitch = view.FindViewById<Switch>(Resource.Id.age_switch);

						// Age confirmation is passed as the switch's checked state.
						viewModel.ValidatePersonalInfo(firstNameEd.Text, lastNameEd.Text, phoneNumberEd.Text, ageSwitch.Checked);
						break;

					case 2:
						var countryCodeValue = countryName;
						var zipcodeEd = view.FindViewById<EditText>(Resource.Id.zipcodeEd);
						var cityEd = view.FindViewById<EditText>(Resource.Id.cityEd);

						// Country and state come from fields set by the spinner listeners, not
						// from the layout, so both are null until real rows are picked.
						viewModel.ValidateLocationInfo(countryCode, zipcodeEd.Text, stateProvinceCode, cityEd.Text);
						break;
				}
			};

			var toolbar = view.FindViewById<Toolbar>(Resource.Id.toolbar);
			// The host must be an AppCompatActivity for the toolbar to become its action bar.
			var activity = Activity as AppCompatActivity;
			activity.SetSupportActionBar(toolbar);

			activity.SupportActionBar.Title = GetString(Resource.String.account_creation_title);
			activity.SupportActionBar.SetHomeAsUpIndicator(Resource.Drawable.ic_back_arrow_white);
			activity.SupportActionBar.SetDisplayHomeAsUpEnabled(true);
			activity.SupportActionBar.SetHomeButtonEnabled(true);

			// The up arrow behaves like the back key by calling the activity's OnBackPressed.
			toolbar.NavigationClick += (sender, e) =>
			{
				activity.OnBackPressed();
			};

			//we need to load countries.
			LoadCountries(view);

			return view;
		}

		protected virtual void OnOptinMainCopyClick(object sender, EventArgs e)
		{
			// Untitled dialog holding the opt-in pop-up text; OK only closes it.
			var alertDialog = new AlertDialog.Builder(this.Context);

			alertDialog
				.SetTitle(string.Empty)
				.SetMessage(viewModel.EmailOptInPopUpText)
				.SetPositiveButton(Android.Resource.String.Ok, (sender1, args) => { })
				.Create()
				.Show();
		}

		/// <summary>
		/// Load countries from web service
		/// </summary>
		/// <param name="view"></param>
		private void LoadCountries(View view)
		{
			var spinnerCountries = view.FindViewById<Spinner>(Resource.Id.spinner_country);
			var spinnerStates = view.FindViewById<Spinner>(Resource.Id.spinner_state);

			// The lookup runs on a thread-pool task, and every adapter and spinner change is
			// posted back to the UI thread through ActivityUtil.
			Task.Run(async () =>
			{
				var countries = await LocationLookupService.GetCountriesAsync
				(
					CacheKeyCountries,
					DefaultCountryService.FirstCountries,
					null
				);

				// When the response carries an exception or no data, nothing is bound and both
				// spinners stay without adapters.
				if (countries.Exception == null)
				{
					var countryList = countries?.Data?.Select(x => new Country { CountryCode = x.CountryCode, CountryName = x.CountryName });
					if (countryList != null)
					{
						// Both adapters get the same prompt text. They are kept in fields because
						// the listeners and LoadStates read items back from them by position.
						var chooseCountry = GetString(Resource.String.select_spinner);
						adapterCountry = new CountrySpinnerAdapter(Activity, Resource.Layout.layout_spinner_item_contry_state_white, Resource.Layout.layout_spinner_item_contry_state_dropdown, chooseCountry);
						adapterState = new StateSpinnerAdapter(Activity, Resource.Layout.layout_spinner_item_contry_state_white, Resource.Layout.layout_spinner_item_contry_state_dropdown, chooseCountry);
						
						// Each country selection starts LoadStates on another task with the
						// selected position.
						spinnerCountries.OnItemSelectedListener = new OnItemSelectedListenerBase((pos) =>
						{
							ActivityUtil.RunActionOnUiThread(Activity,
								() =>
                                {
								}, null);
							Task.Run(() => LoadStates(pos, spinnerStates));
						});

						//save country and state info
						spinnerStates.OnItemSelectedListener = new OnItemSelectedListenerBase((pos) =>
						{
							// Position 0 counts as no choice and clears the code; any other
							// position copies the chosen item's code.
							if (pos > 0)
							{
								this.stateProvinceCode = adapterState.GetItem(pos).StateProvinceCode;
							}
							else
							{
								this.stateProvinceCode = null;
							}
						});

						ActivityUtil.RunActionOnUiThread(Activity,
							() =>
							{
								// The state list starts empty and is filled only after a country
								// is picked.
								adapterCountry.Items = new ObservableCollection<Country>(countryList.ToList());
								adapterState.Items = new ObservableCollection<StateProvince>(new List<StateProvince>());
								spinnerCountries.Adapter = adapterCountry;
								spinnerStates.Adapter = adapterState;
							}, null);
					}
				}
			});
		}

		/// <summary>
		/// Load states based on selected country
		/// </summary>
		/// <param name="countryPos"></param>
		/// <param name="spinnerStates"></param>
		/// <returns>Task</returns>
		private async Task LoadStates(int countryPos, Spinner spinnerStates)
		{
			try
			{
				// Stays null for the prompt row or a failed lookup, which hides the state spinner
				// below.
				List<StateProvince> list = null;

				// Example: countryPos 0 clears all three location fields, while countryPos 2
				// stores that item's code and name and then requests its states.
				if (countryPos > 0)
				{
					//extracting item properties from spinner selection info//
					var country = adapterCountry.GetItem(countryPos);
					countryCode = country.CountryCode;
					countryName = country.CountryName;

					//call for state list
					var response = await LocationLookupService.GetStateProvinceByCountryCodeAsync(
									countryCode);

					if (response.Exception == null)
					{
						// Each state is tagged with the selected country code.
						var stateList = response?.Data?.Select(x => new StateProvince { CountryCode = countryCode, StateProvinceCode = x.StateProvinceCode, StateProvinceName = x.StateProvinceName });
						list = stateList?.ToList();
					}
				}
				else
				{
					countryCode = null;
					stateProvinceCode = null;
					countryName = null;
				}

				ActivityUtil.RunActionOnUiThread(Activity,
							() =>
							{
								var label = View.FindViewById(Resource.Id.state_label);
								// The state spinner shows only when states came back and the
								// country code is listed in StateProvinceEnabledForCountries. With
								// no country chosen, the empty string is looked up instead of
								// null.
								if (list?.Count > 0 && AuthenticationModuleResource.StateProvinceEnabledForCountries.Contains(countryCode ?? string.Empty))
								{
									adapterState.Items = new ObservableCollection<StateProvince>(list ?? new List<StateProvince>());
									// Resetting to position 0 shows the prompt row after a country
									// change.
									spinnerStates.SetSelection(0);
									spinnerStates.Visibility = ViewStates.Visible;
									label.Visibility = ViewStates.Visible;
								}
								else
								{
									spinnerStates.Visibility = ViewStates.Gone;
									label.Visibility = ViewStates.Gone;
								}
								var zipView = View.FindViewById(Resource.Id.zipcodeEdLayout);
								// The postal code field is hidden only for codes listed in
								// PostalCodeDisabledForCountries; with no country chosen it stays
								// visible unless the empty string is listed.
								if (!AuthenticationModuleResource.PostalCodeDisabledForCountries.Contains(countryCode ?? string.Empty))
								{
									zipView.Visibility = ViewStates.Visible;
								}
								else
								{
									zipView.Visibility = ViewStates.Gone;
								}
							}, null);
			}
			catch (Exception)
			{
			}
		}

		public virtual void OnAccountValidationFailed(IList<string> messages, IList<AccountDataInput> errors)
		{
			// Each view-model callback posts its UI work through RunActionOnUiThread before
			// touching dialogs or views. Account-step failures show the view model's messages,
			// while the personal and location handlers build text from the error list with
			// GetErrorDetails.
			ActivityUtil.RunActionOnUiThread(Activity, () =>
			{
				var title = Activity.GetString(Resource.String.validation_error_title);
				ShowErrorMessage(messages, title);
			}, null);
		}

		public virtual void OnPersonalValidationFailed(IList<AccountDataInput> errors)
		{
			ActivityUtil.RunActionOnUiThread(Activity, () =>
			{
				var title = Activity.GetString(Resource.String.validation_error_title);
				ShowErrorMessage(AccountValidationService.GetErrorDetails(errors), title);
			}, null);
		}

		public virtual void OnLocationValidationFailed(IList<AccountDataInput> errors)
		{
			ActivityUtil.RunActionOnUiThread(Activity, () =>
			{
				var title = Activity.GetString(Resource.String.validation_error_title);
				ShowErrorMessage(AccountValidationService.GetErrorDetails(errors), title);
			}, null);
		}

		public virtual void OnUserCreationFail(string message, IList<AccountDataInput> errors)
		{
			ActivityUtil.RunActionOnUiThread(Activity, () =>
			{
				// No title is passed, so ShowErrorMessage falls back to error_title.
				ShowErrorMessage(AccountValidationService.GetErrorDetails(errors));
			}, null);
		}

		public virtual void OnUserCreationSuccess(string message)
		{
			// The welcome toast and Finish are posted to the UI thread, while the opt-in request
			// is sent from the calling thread only when the switch exists and is on.
			ActivityUtil.RunActionOnUiThread(Activity, () =>
			{
				Toast.MakeText(Activity, string.Format("Welcome {0} ", viewModel.FirstName), ToastLength.Long).Show();

                Activity.Finish();
			}, null);

			//opt in customer
			if ((optinSwitch != null) && optinSwitch.Checked)
			{
				viewModel.SendCustomerOptIn();
			}
		}

		public virtual void ShowLocationInfoForm()
		{
			ActivityUtil.RunActionOnUiThread(Activity, () =>
			{
				// Both form callbacks just advance one step.
				GoNext();
			}, null);
		}

		public virtual void ShowPersonalInfoForm()
		{
			ActivityUtil.RunActionOnUiThread(Activity, () =>
			{
				GoNext();
			}, null);
		}

		public virtual void OnApiError(Exception error, HttpStatusCode statusCode)
		{
			ActivityUtil.RunActionOnUiThread(Activity, () =>
			{
				// Shows the exception's message under the default error title.
				ShowErrorMessage(error.Message);
			}, null);
		}

		public void OnInitialized()
		{
			ActivityUtil.RunActionOnUiThread(Activity,
					() =>
					{
					}, null);
		}

		public void OnError(Exception ex)
		{
			// RenbeToErrorMessages.TranslateExceptionMessage turns the exception into the dialog
			// text.
			ActivityUtil.RunActionOnUiThread(Activity,
					() => ShowErrorMessage(RenbeToErrorMessages.TranslateExceptionMessage(ex)), null);
		}

		public void IsBusy(bool show)
		{
			ActivityUtil.RunActionOnUiThread(Activity,
					() =>
					{
						// Any existing blocker is removed at once, so at most one is present.
						// Example: IsBusy(true) twice leaves one blocker, and IsBusy(false)
						// removes it. The AllowingStateLoss commits avoid throwing after the
						// activity's state has been saved.
						var blocker = FragmentManager.FindFragmentByTag(ViewBlocker.BLOCKER_FRAG_TAG);
						if (blocker != null)
						{
							FragmentManager.BeginTransaction().Remove(blocker).CommitNowAllowingStateLoss();
						}
						if (show)
						{
							FragmentManager.BeginTransaction().Add(new ViewBlocker(), ViewBlocker.BLOCKER_FRAG_TAG).CommitAllowingStateLoss();
						}
					}, null);
		}

		private void LoadingShowEvent(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Show error message
		/// </summary>
		/// <param name="messages"></param>
		/// <param name="title"></param>
		/// <param name="nav"></param>
		protected virtual void ShowErrorMessage(IList<string> messages, string title = null, Action nav = null)
		{
			// GetErrorDetails joins the list into one string for the string overload.
			ShowErrorMessage(AccountValidationService.GetErrorDetails(messages), title, nav);
		}

		/// <summary>
		/// Show error message
		/// </summary>
		/// <param name="message"></param>
		/// <param name="title"></param>
		/// <param name="nav"></param>
		protected virtual void ShowErrorMessage(string message, string title = null, Action nav = null)
		{
			// A null title falls back to error_title, and nav, when given, runs after the user
			// taps close.
			title = title ?? Activity.GetString(Resource.String.error_title);

			var alertDialog = new AlertDialog.Builder(this.Context);

			alertDialog
				.SetTitle(title)
				.SetMessage(message)
				.SetPositiveButton(Resource.String.close_error, (sender, e) =>
				{
					nav?.Invoke();
				})
				.Create()
				.Show();
		}

		/// <summary>
		/// Go To next page
		/// </summary>
		private void GoNext()
		{
			// Forward moves slide in from the right and use ShowNext, which relies on position and
			// the animator's child index staying equal.
			position++;
			viewAnimator.InAnimation = AnimationUtils.LoadAnimation(this.Context, Resource.Animation.slide_in_right);
			viewAnimator.OutAnimation = AnimationUtils.LoadAnimation(this.Context, Resource.Animation.slide_out_left);

			viewAnimator.ShowNext();

			UpdateStepImage();
			OnStepIndexChanged(position);
		}

		/// <summary>
		/// go back
		/// </summary>
		/// <returns></returns>
		private bool GoBack()
		{
			// On the first step, return false so this view does not consume the back press.
			if(position == 0)
			{
				return false;
			}

			position--;
			viewAnimator.InAnimation = AnimationUtils.LoadAnimation(this.Context, Android.Resource.Animation.SlideInLeft);
			viewAnimator.OutAnimation = AnimationUtils.LoadAnimation(this.Context, Android.Resource.Animation.SlideOutRight);

			// Jumps straight to the child at the new position rather than using ShowPrevious.
			viewAnimator.DisplayedChild = position;

			UpdateStepImage();
			OnStepIndexChanged(position);

			return true;
		}

		/// <summary>
		/// Update image
		/// </summary>
		private void UpdateStepImage()
		{
			// Example: position 0 gives ic_step_one, 1 gives ic_step_two, and any other value
			// gives ic_step_three.
			int imageResource = position == 0 ? Resource.Drawable.ic_step_one :
									 position == 1 ? Resource.Drawable.ic_step_two :
																	 Resource.Drawable.ic_step_three;
			this.imageViewStep.SetImageDrawable(this.Activity.GetDrawable(imageResource));
		}

		/// <summary>
		/// user needs to log in
		/// </summary>
		public void OnAuthenticationRequired()
		{
			// ShowAuthenticationView is abstract, so the subclass decides where the user is sent.
			ActivityUtil.RunActionOnUiThread(Activity, () => ShowAuthenticationView(), null);
		}

		/// <summary>
		/// Hook for subclasses, reached through OnStepIndexChanged at most once per step index per
		/// fragment creation.
		/// </summary>
		protected virtual void OnStepIndex(int index)
		{
		}

		/// <summary>
		/// Records which step indices already fired OnStepIndex; OnCreate replaces it with an empty
		/// map.
		/// </summary>
		private IDictionary<int, bool> _stepScreenViewMap = new Dictionary<int, bool>();
		protected virtual void OnStepIndexChanged(int index)
		{
			// Example: stepping 0, 1, 0, 1 calls OnStepIndex once for 0 and once for 1.
			if (!_stepScreenViewMap.ContainsKey(index))
			{
				OnStepIndex(index);

				// Keep track once every time at least
				_stepScreenViewMap.TryAdd(index, true);
			}
		}
	}
}
