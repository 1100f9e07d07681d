using System;
using System.Threading.Tasks;

namespace CyleRa.Social.ViewModels.ProfileScreen
{
    /// <summary>
    /// Represents a base view model that requires authentications.  Child instances of this class will
    /// only be access when the user is authenticated.
    /// </summary>
    public abstract class BasePersonalProfileViewModel<T> : BaseProfileViewModel<T>
    {
        /// <summary>
        /// Defines how the child class should retreive its data.
        /// </summary>
        protected abstract Task<T> GetProfile(bool forceReload);

        /// <summary>
        /// The constructor of the BasePersonalProfileViewModel instance.
        /// </summary>
        /// <param name="baseProfileViewManager">The profile manager.</param>
        public BasePersonalProfileViewModel(
            IBaseUserProfileViewManager baseProfileViewManager
        ) : base(baseProfileViewManager)
        {
        }

        /// <summary>
        /// Initializes the view model.
        /// </summary>
        public virtual void Initialize()
        {
            // The first load always forces a fetch so the screen does not start from stale cached
            // data.
            ReloadProfile(true);
        }

        /// <summary>
        /// Defines how to retrieve the profile data.
        /// </summary>
        public virtual void ReloadProfile(bool forceFetch = false)
        {
            // The work runs on a thread-pool thread and the method returns at once, so callers
            // cannot await completion and must rely on the busy and error callbacks.
            Task.Run(async () =>
            {
                baseProfileViewManager.IsBusy(this, true);
                try
                {
                    var authenticated = await IsAuthenticated();
                    if (!authenticated)
                    {
                        // The busy flag is cleared here because the early return skips the final
                        // clear below.
                        baseProfileViewManager.OnNotAuthenticated();
                        baseProfileViewManager.IsBusy(this, false);
                        return;
                    }

                    await GetProfile(forceFetch);
                }
                catch (Exception e)
                {
                    // Errors from the authentication check or the profile fetch are passed to the
                    // manager rather than thrown, since nothing awaits this task to observe them.
                    baseProfileViewManager.OnError(this, e);
                }
                // Reached after both success and a caught error, so the busy indicator is cleared
                // in either case.
                baseProfileViewManager.IsBusy(this, false);
            });
        }
    }
}
