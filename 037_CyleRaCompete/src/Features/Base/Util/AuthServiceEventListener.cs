/*
 * Funnels six authentication service events into two handler calls. Sign-in success, sign-in
 * error, log-out and account update all go to OnAuthChangeEventPosted, while user creation success
 * and failure go to OnAccountCreateEventPosted. The handler is fixed at construction and may not
 * be null. RegisterAuthServiceEvents and UnregisterAuthServiceEvents must be paired on the same
 * service instance, because a service left registered keeps this listener, and so its handler,
 * alive through its subscriptions.
 */
using System;
using Cylera.Mobile.Services.AuthenticationService;

namespace CyleRa.Compete.Features.Base.Util
{
    public class AuthServiceEventListener
    {
        public IAuthServiceEventHandler Handler { get; }
        
        public AuthServiceEventListener(IAuthServiceEventHandler handler)
        {
            Handler = handler ?? throw new ArgumentNullException(nameof(handler));
        }

        /// <summary>
        /// Registering twice subscribes each method twice, so the handler gets every event twice
        /// until it is unregistered twice.
        /// </summary>
        public void RegisterAuthServiceEvents(IAuthenticationService authService)
        {
            authService.AuthenticationSuccess += OnAuthServiceAuthenticationSuccess;
            authService.AuthenticationError += OnAuthServiceAuthenticationError;
            authService.LogOutSuccess += OnAuthServiceLogOutSuccess;
            authService.OnAccountUpdatedEvent += OnAuthServiceAccountUpdated;
            authService.UserCreationSuccess += OnAuthServiceUserCreationSuccess;
            authService.UserCreationFail += OnAuthServiceUserCreationFail;
        }


        /// <summary>
        /// Removal works because the same instance methods are passed; on a service that was never
        /// registered it changes nothing.
        /// </summary>
        public void UnregisterAuthServiceEvents(IAuthenticationService authService)
        {
            authService.AuthenticationSuccess -= OnAuthServiceAuthenticationSuccess;
            authService.AuthenticationError -= OnAuthServiceAuthenticationError;
            authService.LogOutSuccess -= OnAuthServiceLogOutSuccess;
            authService.OnAccountUpdatedEvent -= OnAuthServiceAccountUpdated;
            authService.UserCreationSuccess -= OnAuthServiceUserCreationSuccess;
            authService.UserCreationFail -= OnAuthServiceUserCreationFail;
        }


        // Auth service event handlers pass through to the generic Auth event handler

        private void OnAuthServiceAuthenticationSuccess(object sender, AuthenticationSuccessEventArgs e)
        {
            // The sender and the original event args pass through unchanged, so the handler tells
            // the events apart by the type of the args.
            Handler.OnAuthChangeEventPosted(sender, e);
        }

        private void OnAuthServiceAuthenticationError(object sender, AuthenticationErrorEventArgs e)
        {
            Handler.OnAuthChangeEventPosted(sender, e);
        }

        private void OnAuthServiceLogOutSuccess(object sender, LogOutSuccessEventArgs e)
        {
            Handler.OnAuthChangeEventPosted(sender, e);
        }

        private void OnAuthServiceAccountUpdated(object sender, EventArgs e)
        {
            Handler.OnAuthChangeEventPosted(sender, e);
        }

        private void OnAuthServiceUserCreationSuccess(object sender, CreateUserSuccessEventArgs e)
        {
            Handler.OnAccountCreateEventPosted(sender, e);
        }

        private void OnAuthServiceUserCreationFail(object sender, CreateUserErrorEventArgs e)
        {
            Handler.OnAccountCreateEventPosted(sender, e);
        }
    }
}
