using System.Collections.Generic;
using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Mobile.Services.Common.Managers;

namespace Cylera.Mobile.Services.Authentication.ViewModels
{
    /// <summary>
    /// Which profile fields the account edit screen shows.
    /// </summary>
    public enum AccountEditingMode
    {
        /// <summary>
        /// Every editable field.
        /// </summary>
        Default,

        /// <summary>
        /// Only the fields a round of golf needs: names, e-mail, gender and handicap.
        /// </summary>
        RequiredFields
    }

    /// <summary>
    /// What the account edit screen does for <see cref="AccountEditViewModel"/>.
    /// </summary>
    public interface IAccountEditViewManager : IBaseViewManager
    {
        void OnNotAuthenticated();

        void OnInitialized();

        void OnUserProfileReceived(UserProfile userProfile);

        void OnUserProfileUpdateSuccess();

        void OnUserProfileUpdateFailed(string message, IList<AccountDataInput> errors);

        void OnUserProfileValidationFailed(IList<string> messages, IList<AccountDataInput> errors);
    }
}
