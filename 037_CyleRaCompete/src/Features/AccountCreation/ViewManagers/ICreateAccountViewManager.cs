/*
 * Account creation screen: moves to credentials then address, shows or hides a drop-down list,
 * takes country, state and gender choices, enables the primary action and closes the flow;
 * FromIntroScreen is a settable flag.
 */
using System;
using System.Collections.Generic;
using CyleRa.Mobile.GeoData.Model;
using CyleRa.Mobile.Models.Enumerations;
using CyleRa.Compete.Base.ViewManagers;
using CyleRa.Compete.Util.UI;

namespace CyleRa.Compete.Features.AccountCreation.ViewManagers
{
    public interface ICreateAccountViewManager : IBaseViewManager, IProgressViewManager
    {
        bool FromIntroScreen { get; set; }

        void NavigateToCredentialScreen();

        void NavigateToAddressScreen();

        void HideDropDownList();

        void ShowDropDownList(IList<DropDownItem> items, int selectedPos, DropDownType type, Action viewClosed);

        void OnCountrySelected(Country country);

        void OnStateSelected(StateProvince state);

        void OnGenderSelected(Gender gender);

        void CloseCreateAccountFlow();

        void EnablePrimaryAction();
    }
}
