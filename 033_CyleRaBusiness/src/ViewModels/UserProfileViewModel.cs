/*
 * Keeps the signed-in user's profile and VIP status for a view, and tells the view manager
 * whenever either changes. Initialize hooks four auth events once and runs a first refresh, and
 * each of those events triggers another refresh. Refresh runs one load at a time: requests that
 * arrive during a load fold into a single follow-up, and a forced request makes that follow-up
 * forced. When signed out, or when a load throws, the profile becomes null and VIP becomes false.
 */
using System;
using System.Threading.Tasks;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Mobile.Services.Authentication.Models;
using CyleRa.Business.Helpers;
using CyleRa.Business.Service;

namespace CyleRa.Business.ViewModels
{
    public class UserProfileViewModel : IDisposable
    {
        private readonly IUserProfileViewManager viewManager;
        private readonly IAuthenticationService authService;
        
        /// <summary>
        /// isRefreshing is read and written only under refreshLock; isInitialized stops the events
        /// from being hooked twice.
        /// </summary>
        private volatile bool isInitialized = false;
        private volatile bool isRefreshing = false;
        private readonly object refreshLock = new object();
        /// <summary>
        /// Guarded by refreshLock: set when a refresh is asked for during another, and consumed
        /// when that one finishes.
        /// </summary>
        private bool refreshPending = false;
        private bool pendingForce = false;
        
        public UserProfile UserProfile { get; private set; }
        /// <summary>
        /// Follows UserProfile, so it turns false as soon as ResetUserProfile runs.
        /// </summary>
        public bool IsAuthenticated => UserProfile != null;
        public bool IsVip { get; private set; }

        public static string PostalCodeLabel => "Postal Code (Optional)";
        public static string CountryLabel => "Country (Optional)";
        public static string StateProvinceLabel => "State, Province or Country (Optional)";
        public static string CityLabel => "City (Optional)";

        
        public UserProfileViewModel(IUserProfileViewManager viewManager, IAuthenticationService authService)
        {
            this.viewManager = viewManager ?? throw new ArgumentNullException(nameof(viewManager));
            this.authService = authService ?? throw new ArgumentNullException(nameof(authService));
        }

        /// <summary>
        /// A second call while initialized does nothing, including its force argument, and after
        /// Dispose the next call hooks the events again.
        /// </summary>
        public void Initialize(bool force = false)
        {
            if (!isInitialized)
            {
                isInitialized = true;
                authService.AuthenticationSuccess += OnAuthenticationSuccess;
                authService.AuthenticationError += OnAuthenticationError;
                authService.LogOutSuccess += OnLogOutSuccess;
                authService.OnAccountUpdatedEvent += OnAccountUpdated;

                Refresh(force);
            }
        }
        
        public void Dispose()
        {
            authService.AuthenticationSuccess -= OnAuthenticationSuccess;
            authService.AuthenticationError -= OnAuthenticationError;
            authService.LogOutSuccess -= OnLogOutSuccess;
            authService.OnAccountUpdatedEvent -= OnAccountUpdated;
            isInitialized = false;
        }

        public void Refresh(bool force = false)
        {
            // wait to start another refresh until done
            bool start;
            lock (refreshLock)
            {
                start = !isRefreshing;
                if (start)
                {
                    isRefreshing = true;
                }
                else
                {
                    refreshPending = true;
                    // OR keeps a forced request forced: requests with force false, true, false
                    // during one run leave a single pending forced refresh.
                    pendingForce |= force;
                }
            }
            if (start)
            {
                Task.Run(async () =>
                {
                    try
                    {
                        if (await authService.IsAuthenticated())
                        {
                            // force is passed to both the profile lookup and the subscription
                            // lookup. OnUserProfileUpdated fires even if the profile is null, and
                            // in that case IsVip keeps its earlier value.
                            UserProfile = await authService.GetUserProfileAsync(force);
                            viewManager.OnUserProfileUpdated();

                            if (UserProfile != null)
                            {
                                IsVip = await SubscriptionHelper.IsSubscriptionActiveForEmailAsync(UserProfile.EmailAddress, force);
                            }
                            viewManager.OnVipStatusUpdated();
                        }
                        else
                        {
                            ResetUserProfile();
                        }
                    }
                    catch (Exception exception)
                    {
                        ExceptionService.LogException(exception, nameof(UserProfileViewModel), nameof(Refresh));
                        ResetUserProfile();
                    }

                    bool again;
                    bool againForce;
                    // Clearing isRefreshing and taking the pending flags in one locked step means
                    // a concurrent request either was recorded and runs below, or sees
                    // isRefreshing false and starts itself.
                    lock (refreshLock)
                    {
                        isRefreshing = false;
                        again = refreshPending;
                        againForce = pendingForce;
                        refreshPending = false;
                        pendingForce = false;
                    }
                    if (again)
                    {
                        // Goes back through Refresh, so it takes the lock again and may start a
                        // new background task.
                        Refresh(againForce);
                    }
                });
            }
        }

        private void OnAuthenticationSuccess(object sender, AuthenticationSuccessEventArgs e)
        {
            Refresh();
        }

        private void OnAuthenticationError(object sender, AuthenticationErrorEventArgs e)
        {
            Refresh();
        }

        private void OnLogOutSuccess(object sender, LogOutSuccessEventArgs e)
        {
            Refresh();
        }

        private void OnAccountUpdated(object sender, EventArgs e)
        {
            Refresh();
        }

        /// <summary>
        /// Both callbacks fire on every reset, even when the profile was already null.
        /// </summary>
        private void ResetUserProfile()
        {
            UserProfile = null;
            IsVip = false;
            viewManager.OnUserProfileUpdated();
            viewManager.OnVipStatusUpdated();
        }
    }
}
