/*
 * Drop-down entry for countries; it adds nothing to DropDownItem and passes the label and click
 * action straight to its constructor.
 */
using CyleRa.Compete.Util.UI;
using CyleRa.Mobile.GeoData.Model;
using System;

namespace CyleRa.Compete.Features.AccountCreation.ViewModels
{
    public class CountryDropDownItem : DropDownItem
    {
        public CountryDropDownItem(string label, Action onClickAction) : base(label, onClickAction) { }
    }
}
