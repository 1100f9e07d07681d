/*
 * Shared hub of the account creation screens: holds the AccountCreationViewModel and back
 * navigation, and takes delegates for drop-down display and for country, state and gender choices.
 */
using System;
using System.Collections.Generic;
using CyleRa.Mobile.GeoData.Model;
using CyleRa.Mobile.Models.Enumerations;
using CyleRa.Compete.Features.AccountCreation.ViewModels;
using CyleRa.Compete.Util.UI;

namespace CyleRa.Compete.Features.AccountCreation.ViewManagers
{
    public interface IAccountCreationNavigationController
    {
        AccountCreationViewModel ViewModel { get; }

        void NavigateBack();

        /// <summary>
        /// The shape matches ICreateAccountViewManager.ShowDropDownList, so that method can be
        /// assigned directly, as HideDropDownList and the three On...Selected methods fit the
        /// setters below.
        /// </summary>
        Action<IList<DropDownItem>, int, DropDownType, Action> OnShowDropDownListAction { set; }

        Action OnHideDropDownListAction { set; }

        Action<Country> OnCountrySelectedAction { set; }

        Action<StateProvince> OnStateSelectedAction { set; }

        Action<Gender> OnGenderSelectedAction { set; }

        /// <summary>
        /// A get/set delegate property rather than an event, so any holder can read, replace or
        /// invoke it.
        /// </summary>
        EventHandler<bool> IsBusyAction { get; set;  }

        bool CreateAccountBtnActive { get; set; }
    }
}
