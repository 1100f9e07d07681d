/*
 * Drop-down entry for states or provinces; it adds nothing to DropDownItem and forwards label and
 * click action to its constructor.
 */
using CyleRa.Compete.Util.UI;
using CyleRa.Mobile.GeoData.Model;
using System;

namespace CyleRa.Compete.Features.AccountCreation.ViewModels
{
    public class StateDropDownItem : DropDownItem
    {
        public StateDropDownItem(string label, Action onClickAction) : base(label, onClickAction) { }
    }
}
