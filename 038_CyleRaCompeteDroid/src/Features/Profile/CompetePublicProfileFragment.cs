/*
 * Supplies the concrete public profile fragment, whose expression-bodied overrides look up the
 * authentication, social profile and friend request services through Locator on every read.
 */
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Social.Services;

namespace CyleRa.Compete.Droid.Features.Profile
{
    public class CompetePublicProfileFragment : BaseCompetePublicProfileFragment
    {
        public override IAuthenticationService AuthenticationService => Locator.Get<IAuthenticationService>();
        public override ISocialProfileService SocialProfileService => Locator.Get<ISocialProfileService>();
        /// <summary>
        /// Fully qualified because this interface sits in the Cylera namespace, not the imported
        /// CyleRa.Social.Services.
        /// </summary>
        public override Cylera.Social.Services.IFriendRequestService FriendRequestService => Locator.Get<Cylera.Social.Services.IFriendRequestService>();

        /// <summary>
        /// Returns a fragment without arguments; callers set Arguments afterwards, as the activity
        /// does with its intent extras.
        /// </summary>
        public static CompetePublicProfileFragment NewInstance()
        {
            var fragment = new CompetePublicProfileFragment();

            return fragment;
        }
    }
}
