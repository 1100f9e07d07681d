/*
 * Base view model for inviting people to the app. SendInvite opens the platform share sheet with
 * ShareText and AppStoreUri on the UI thread, and it returns before sharing completes.
 */
using CyleRa.Social.ViewModels.Utils;
using Splat;
using Xamarin.Essentials;

namespace CyleRa.Social.ViewModels.SearchFriend
{
	public class BaseSearchFriendViewModel
	{
		public string ShareText { get; set; } = CommonText.AppInviteShareText;
		public string AppStoreUri { get; set; }
		public string InviteDescriptionText = CommonText.AppInviteDescriptionText;

		public BaseSearchFriendViewModel()
		{
			
		}

		public virtual void SendInvite()
		{
			ThreadingUtil.RunOnUiThread(async () =>
			{
				var request = new ShareTextRequest	{Text = ShareText, Uri = AppStoreUri};
				await Share.RequestAsync(request);
			});
		}
	}
}
