/*
 * Callbacks for a profile photo upload or deletion: progress as an integer percentage, the stored
 * filename, the deletion outcome and errors. It does not extend the base view manager.
 */
using System;
using Cylera.Mobile.Services.Authentication.Models;

namespace CyleRa.Social.ViewModels.ProfileScreen
{
	public interface IUserProfilePhotoEditViewManager
    {
        void OnProfilePhotoUploadProgress(int uploadPercent);

        void OnProfilePhotoUploaded(string photoFilename);

        void OnProfilePhotoDeleted(bool deletionSuccesful);

        void OnProfilePhotoOperationError(Exception error);
    }
}
