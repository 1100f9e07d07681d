/*
 * Wraps a ProfileDetails to show the person who sent an invite, forwarding name, initials and
 * avatar from it. With a null profile, the id and all text values are null instead of throwing.
 */
using CyleRa.Social.Media;
using CyleRa.Social.ViewModels.Utils;
using Cylera.Social.Model;

namespace CyleRa.Social.ViewModels.Friends
{
    public class FriendInviterItem
    {
        protected ProfileDetails profile;        

        public IBitmapPhotoRepository BitmapPhotoRepository { get; }

        public FriendInviterItem(ProfileDetails profile, IBitmapPhotoRepository bitmapPhotoRepository)
        {
            this.profile = profile;
            BitmapPhotoRepository = bitmapPhotoRepository;
        }

        public ProfileDetails ProfileDetails
        {
            get
            {
                return profile;
            }
        }

        public long? ProfileId
        {
            get
            {
                return profile?.ProfileId;
            }
        }

        public string FullName
        {
            get
            {
                // Calls FormatFullName with no argument, whereas FriendInviteStatusItem passes
                // true.
                return profile?.FormatFullName();
            }
        }

        public string FullNameInitials
        {
            get
            {
                return profile?.FormatNameInitials();
            }
        }

        public string UserImageUrl
        {
            get
            {
                // The avatar path is turned into a web URL by the injected repository; a null
                // repository gives null.
                return this.BitmapPhotoRepository?.GetPhotoWebUrl(this.profile?.AvatarUrl);
            }
        }

        public string Initials
        {
            get
            {
                // Returns the same value as FullNameInitials.
                return profile?.FormatNameInitials();
            }
        }
    }
}
