using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Features.AccountCreation.ViewManagers;
using CyleRa.Compete.Features.AccountCreation.ViewModels;
using CyleRa.Compete.Navigation.Models;
using CyleRa.Compete.Services.Common;
using CyleRa.Compete.Util.UI;
using CyleRa.Mobile.GeoData.Model;
using CyleRa.Mobile.GeoData.Service;
using CyleRa.Mobile.Models.Enumerations;
using AccountValidationService = Cylera.Mobile.Services.Authentication.ViewModels.AccountValidationService;

namespace CyleRa.Compete.Droid.Account
{
    /// <summary>
    /// Hosts the account creation steps and their shared view model; the steps reach it as their
    /// navigation controller.
    /// </summary>
    [Activity]
    public class AccountCreationActivity : BaseActivity, ICreateAccountViewManager, IAccountCreationNavigationController, INavigationListener
    {
        public const string FromIntroScreenExtra = "FromIntroScreen";

        protected AlertDialog dropDownDialog;

        public AccountCreationViewModel ViewModel { get; protected set; }

        /// <summary>
        /// Opened from the intro tour unless the opener says otherwise; from there a new account
        /// goes on to the home screen.
        /// </summary>
        public bool FromIntroScreen { get; set; }

        public Action<IList<DropDownItem>, int, DropDownType, Action> OnShowDropDownListAction { protected get; set; }
        public Action OnHideDropDownListAction { protected get; set; }
        public Action<Country> OnCountrySelectedAction { protected get; set; }
        public Action<StateProvince> OnStateSelectedAction { protected get; set; }
        public Action<Gender> OnGenderSelectedAction { protected get; set; }
        public EventHandler<bool> IsBusyAction { get; set; }
        public bool CreateAccountBtnActive { get; set; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            FromIntroScreen = Intent?.GetBooleanExtra(FromIntroScreenExtra, true) ?? true;

            var navigationService = Locator.Get<INavigationService>();
            navigationService.Initialize(this);
            ViewModel = new AccountCreationViewModel(this, Locator.Get<ILocationLookupService>(),
                navigationService, Locator.Get<AccountValidationService>());
            ViewModel.Initialize();

            SupportFragmentManager.BeginTransaction()
                .Replace(Android.Resource.Id.Content, new AccountCreationUserInfoFragment(), AccountCreationUserInfoFragment.TAG)
                .Commit();
        }

        protected override void OnDestroy()
        {
            ViewModel?.Dispose();
            base.OnDestroy();
        }

        public void IsBusy(bool isBusy)
        {
            IsBusyAction?.Invoke(this, isBusy);
        }

        public void NavigateBack()
        {
            OnBackPressed();
        }

        public void NavigateToCredentialScreen()
        {
            ShowStep(new AccountCreationCredentialFragment(), AccountCreationCredentialFragment.TAG);
        }

        public void NavigateToAddressScreen()
        {
            ShowStep(new AccountCreationAddressFragment(), AccountCreationAddressFragment.TAG);
        }

        /// <summary>
        /// The step replaces the one before it, which Back shows again.
        /// </summary>
        protected void ShowStep(AndroidX.Fragment.App.Fragment step, string tag)
        {
            SupportFragmentManager.BeginTransaction()
                .Replace(Android.Resource.Id.Content, step, tag)
                .AddToBackStack(tag)
                .Commit();
        }

        /// <summary>
        /// A new account signed in from the intro or a sign-in that leads home: the main screen.
        /// </summary>
        public void OnNavigateToHomeRequested()
        {
            MainActivity.ShowMainActivity(this, FeatureItem.Home, true);
            Finish();
        }

        /// <summary>
        /// Shows the items as a list of buttons; a tap runs the item's action and closes the list.
        /// </summary>
        public void ShowDropDownList(IList<DropDownItem> items, int selectedPos, DropDownType type, Action viewClosed)
        {
            if (OnShowDropDownListAction != null)
            {
                OnShowDropDownListAction(items, selectedPos, type, viewClosed);
                return;
            }

            var list = new LinearLayout(this) { Orientation = Orientation.Vertical };
            foreach (var item in items)
            {
                var button = new Button(this) { Text = item.Label, Id = Resource.Id.dropDownItem };
                button.Click += (sender, e) =>
                {
                    item.OnClickAction?.Invoke();
                    HideDropDownList();
                    ViewModel.HideDropdown(type);
                };
                list.AddView(button);
            }
            dropDownDialog = new AlertDialog.Builder(this).SetView(list).Create();
            dropDownDialog.DismissEvent += (sender, e) => viewClosed?.Invoke();
            dropDownDialog.Show();
        }

        public void HideDropDownList()
        {
            OnHideDropDownListAction?.Invoke();
            dropDownDialog?.Dismiss();
            dropDownDialog = null;
        }

        public void OnCountrySelected(Country country) => OnCountrySelectedAction?.Invoke(country);

        public void OnStateSelected(StateProvince state) => OnStateSelectedAction?.Invoke(state);

        public void OnGenderSelected(Gender gender) => OnGenderSelectedAction?.Invoke(gender);

        public void CloseCreateAccountFlow()
        {
            Finish();
        }

        public void EnablePrimaryAction()
        {
            CreateAccountBtnActive = true;
        }
    }
}
