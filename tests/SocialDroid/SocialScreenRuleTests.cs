using System.Collections.Generic;
using System.Linq;
using Cylera.Social.Model;
using CyleRa.Mobile.Social.Droid.SearchFriend;
using CyleRa.Social.Droid.ProfileScreen;
using CyleRa.Social.ViewModels.SearchFriend;
using Xunit;
using Resource = CyleRa.Social.Droid.Resource;

namespace Tests.SocialDroid
{
    /// <summary>
    /// Rules held by the social screens (079): the friend search list's paging rows and the
    /// downsampling of a picked profile photo.
    /// </summary>
    public class SocialScreenRuleTests
    {
        static List<SearchItem> Page(int count, int first = 0) =>
            Enumerable.Range(first, count)
                .Select(i => new SearchItem(new ProfileDetails { ProfileId = i }, -1, null, null, null))
                .ToList();

        [Fact]
        public void FriendSearchOffersMoreOnlyAfterAFullPage()
        {
            var adapter = new GnFriendAdapter(10);

            adapter.SetItems("ann", Page(10), false);
            Assert.Equal(11, adapter.ItemCount);
            Assert.Equal(Resource.Layout.layout_search_gn_profile_summary, adapter.GetItemViewType(9));
            Assert.Equal(Resource.Layout.layout_search_gn_load_more, adapter.GetItemViewType(10));

            // The next page is appended after the first; being short, it ends the paging.
            adapter.SetItems("ann", Page(3, 10), true);
            Assert.Equal(13, adapter.ItemCount);
            Assert.Equal(Resource.Layout.layout_search_gn_profile_summary, adapter.GetItemViewType(12));

            adapter.ClearData();
            Assert.Equal(0, adapter.ItemCount);
        }

        [Fact]
        public void PickedPhotoIsDecodedNoLargerThanNeeded()
        {
            var activity = new BaseImageLoaderActivity();

            var size = activity.ScaleImage(3000, 2000);
            Assert.Equal((1000, 666), (size.Width, size.Height));
            Assert.Equal((800, 600), (activity.ScaleImage(800, 600).Width, activity.ScaleImage(800, 600).Height));

            var options = new Android.Graphics.BitmapFactory.Options { OutWidth = 4000, OutHeight = 3000 };
            Assert.Equal(4, activity.CalculateInSampleSize(options, 1000, 750));
            Assert.Equal(1, activity.CalculateInSampleSize(options, 4000, 3000));
        }
    }
}
