/*
 * Changes a user's avatar in three ways: upload from an in-memory bitmap encoded as JPEG, upload
 * from a file path, and deletion. Each operation runs on a thread-pool task and fetches the social
 * profile with forceReload set. It then uploads or deletes through the photo repository, saves the
 * new AvatarUrl with UpdateSocialProfile and reports through the photo edit view manager. Both
 * uploads share isUploadingPhoto, but deletion has its own flag, so an upload and a delete can
 * overlap. Any exception ends in OnProfilePhotoOperationError, after which the flag is cleared.
 */
using Cylera.Social.Model;
using CyleRa.Social.Services;
using CyleRa.Social.Media;
using CyleRa.Social.Media.FilenameGenerator;
using Splat;
using System;
using System.IO;
using System.Threading.Tasks;

namespace CyleRa.Social.ViewModels.ProfileScreen
{
    public class UserProfilePhotoEditViewModel : UserProfilePhotoViewModel
    {
        protected readonly IUserProfilePhotoEditViewManager photoEditViewManager;
        protected readonly ISocialProfileService socialProfileService;

        protected volatile bool isUploadingPhoto = false;
        protected volatile bool isDeletingPhoto = false;

        /// <summary>
        /// Static and settable, shared by all instances; defaults to 768 by 768.
        /// </summary>
        public static (float width, float height) TargetProfilePhotoSize { get; set; } = (768f, 768f);

        public UserProfilePhotoEditViewModel(
            IUserProfilePhotoEditViewManager photoEditViewManager,
            IBitmapPhotoRepository photoRepository,
            ISocialProfileService socialProfileService) : base(photoRepository)
        {
            this.photoEditViewManager = photoEditViewManager ?? throw new ArgumentNullException(nameof(photoEditViewManager));
            this.socialProfileService = socialProfileService ?? throw new ArgumentNullException(nameof(socialProfileService));
        }

        public virtual void UpdateProfilePhoto(IBitmap bitmap)
        {
            if (isUploadingPhoto) return;

            isUploadingPhoto = true;

            Task.Run(async () =>
            {
                try
                {
                    // A null profile throws ProfileNullException, which the catch below reports
                    // like any other failure.
                    var socialProfile = await socialProfileService.GetSocialProfile(true);
                    var userProfile = socialProfile ?? throw new ProfileNullException();

                    var data = await GetBitmapStream(bitmap);
                    // Upload progress values are forwarded unchanged to the view manager.
                    Action<int> onProgress = progress => photoEditViewManager.OnProfilePhotoUploadProgress(progress);

                    // The repository returns the stored file name. That name becomes AvatarUrl and
                    // is passed to the view, and the generator prefixes it with the profile id.
                    var newPhotoFilename = await photoRepository.UploadPhotoAsync(
                        CreateFilenameGenerator(userProfile), data.stream, data.contentType, onProgress);

                    data.stream.Dispose();

                    userProfile.AvatarUrl = newPhotoFilename;
                    userProfile = await socialProfileService.UpdateSocialProfile(userProfile);

                    photoEditViewManager.OnProfilePhotoUploaded(newPhotoFilename);
                }
                catch (Exception ex)
                {
                    photoEditViewManager.OnProfilePhotoOperationError(ex);
                }
                // Cleared after the catch, so a failed upload does not block the next one.
                isUploadingPhoto = false;
            });
        }

        public virtual void UpdateProfilePhoto(string photoFilePath)
        {
            if (isUploadingPhoto) return;

            isUploadingPhoto = true;

            Task.Run(async () =>
            {
                try
                {
                    var socialProfile = await socialProfileService.GetSocialProfile(true);
                    var userProfile = socialProfile ?? throw new ProfileNullException();

                    Action<int> onProgress = progress => photoEditViewManager.OnProfilePhotoUploadProgress(progress);

                    // Same flow as the bitmap overload, except that the repository reads the file
                    // itself and no stream is created here.
                    var newPhotoFilename = await photoRepository.UploadPhotoAsync(
                        CreateFilenameGenerator(userProfile), photoFilePath, onProgress);

                    userProfile.AvatarUrl = newPhotoFilename;
                    userProfile = await socialProfileService.UpdateSocialProfile(userProfile);

                    photoEditViewManager.OnProfilePhotoUploaded(newPhotoFilename);
                }
                catch (Exception ex)
                {
                    photoEditViewManager.OnProfilePhotoOperationError(ex);
                }
                isUploadingPhoto = false;
            });
        }

        /// <summary>
        /// Reports false, without an error, when the profile has no avatar or the repository says
        /// nothing was deleted. AvatarUrl is cleared to an empty string and saved only after a
        /// successful delete.
        /// </summary>
        public virtual void DeleteProfilePhoto()
        {
            if (isDeletingPhoto) return;

            isDeletingPhoto = true;

            Task.Run(async () =>
            {
                try
                {
                    var socialProfile = await socialProfileService.GetSocialProfile(true);
                    var userProfile = socialProfile ?? throw new ProfileNullException();
                    var photoFilename = userProfile.AvatarUrl;
                    var deletionSuccesful = false;

                    if (!string.IsNullOrEmpty(photoFilename))
                    {
                        var deleted = await photoRepository.DeletePhotoAsync(photoFilename);
                        if (deleted)
                        {
                            userProfile.AvatarUrl = string.Empty;
                            userProfile = await socialProfileService.UpdateSocialProfile(userProfile);
                            deletionSuccesful = true;
                        }
                    }

                    photoEditViewManager.OnProfilePhotoDeleted(deletionSuccesful);
                }
                catch (Exception ex)
                {
                    photoEditViewManager.OnProfilePhotoOperationError(ex);
                }
                isDeletingPhoto = false;
            });
        }

        /// <summary>
        /// Encodes at quality 1f into a new MemoryStream and throws BitmapToStreamException if
        /// nothing was written. The caller owns the returned stream.
        /// </summary>
        protected virtual async Task<(Stream stream, ContentType contentType)> GetBitmapStream(IBitmap bitmap)
        {
            var stream = new MemoryStream();
            var contentType = ContentType.ImageJPEG;
            await bitmap.Save(CompressedBitmapFormat.Jpeg, 1f, stream);
            if (stream.Length == 0) throw new BitmapToStreamException();

            return (stream, contentType);
        }

        /// <summary>
        /// Uses ProfileId as the prefix. A null profile gives a null prefix, which
        /// PrefixFilenameGenerator turns into an empty one.
        /// </summary>
        protected virtual IFilenameGenerator CreateFilenameGenerator(SocialProfile socialProfile) =>
            new PrefixFilenameGenerator(socialProfile?.ProfileId.ToString());

        public class ProfileNullException : Exception { public ProfileNullException() : base() { } }
        public class BitmapToStreamException : Exception { public BitmapToStreamException() : base() { } }
    }
}
