using System;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Mobile.Validation.Data;

namespace Cylera.Mobile.Services.Authentication.ViewModels.ViewModels
{
    /// <summary>
    /// What the sign-in and account view models share: the authentication service they call.
    /// </summary>
    public abstract class BaseViewModel : IDisposable
    {
        protected IAuthenticationService authService;

        protected BaseViewModel(IAuthenticationService authService)
        {
            this.authService = authService ?? throw new ArgumentNullException(nameof(authService));
        }

        /// <summary>
        /// Only ValidationReason.Valid counts as valid.
        /// </summary>
        protected virtual bool IsValid(ValidationReason reason) => reason == ValidationReason.Valid;

        public virtual void Dispose()
        {
        }
    }
}
