/*
 * Base for view models that hold a profile of type T and must be given a non-default value.
 * SetProfile stores the value, rejects the default of T by throwing, and otherwise calls a hook
 * that subclasses override.
 */
using System;
using System.Threading.Tasks;

namespace CyleRa.Social.ViewModels.ProfileScreen
{
    public abstract class BaseProfileViewModel<T>
    {
        protected readonly IBaseUserProfileViewManager baseProfileViewManager;
        public T Profile { get; protected set; }

        public BaseProfileViewModel(IBaseUserProfileViewManager baseProfileViewManager)
        {
            this.baseProfileViewManager = baseProfileViewManager ?? throw new ArgumentNullException(nameof(baseProfileViewManager));
        }
      
        protected virtual void SetProfile(T profile)
        {
            Profile = profile;
            // Profile is assigned before this check, so after a throw it still holds the default
            // value. For value types T, a zero value also counts as missing.
            if(Equals(Profile, default(T)))
            {
                ThrowProfileNullException();
            }
            // Runs only when the profile is not default, or when an overridden
            // ThrowProfileNullException returns instead of throwing.
            DidSetProfile();
        }

        protected virtual void DidSetProfile()
        {
        }

        public abstract Task<bool> IsAuthenticated();

        protected virtual void ThrowProfileNullException()
        {
            throw new ProfileNullException();
        }

        public class ProfileNullException : Exception
        {
            public ProfileNullException()
            {               
            }
        }
    }
}
