/*
 * Shows Gender enum values in a spinner. Each value becomes display text through
 * AuthenticationModuleResource.GetGenderString.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using CyleRa.Mobile.AppStyle.Droid;
using CyleRa.Mobile.Models.Enumerations;
using Cylera.Mobile.Services.Authentication.ViewModels;

namespace Cylera.Mobile.Services.Authentication.Droid.Views.Account
{
    public class GenderAdapter : SimpleTextAdapter<Gender>
    {
        /// <summary>
        /// Unlike the country and state adapters, this constructor passes no initial data list to
        /// the base.
        /// </summary>
        public GenderAdapter(Context context, int spinnerViewResId, int itemViewResId) : base(context, spinnerViewResId, itemViewResId)
        {
        }

        /// <summary>
        /// The text comes from the resource helper, not from the enum member's name.
        /// </summary>
        protected override string GetItemText(int position) => AuthenticationModuleResource.GetGenderString(this.Data[position]);
    }   
}
