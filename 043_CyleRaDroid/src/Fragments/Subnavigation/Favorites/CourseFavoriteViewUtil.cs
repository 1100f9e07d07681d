using System.Linq;
using CyleRa.Mobile.Models.DataContracts;

namespace CyleRa.Droid.Fragments.Subnavigation.Favorites
{
    public static class CourseFavoriteViewUtil
    {
        /// <summary>
        /// Fills a favourite course row. The address reads "Line1, City, StateCode"; a course with
        /// no rating summary shows no reviews.
        /// </summary>
        public static void SetUi(ICourseFavoriteView view, FacilityDetail item)
        {
            view.FacilityId = item.ID;
            view.FacilityDetail = item;
            view.Name = item.Name;
            var address = item.Address;
            view.Address = address == null ? string.Empty
                : string.Join(", ", new[] { address.Line1, address.City, address.StateProvinceCode }.Where(part => !string.IsNullOrWhiteSpace(part)));
            var ratings = item.RatingSummary?.Value;
            view.SetReviews(ratings?.TotalReviewCount.ToString(), (float?)ratings?.AverageRating);
            view.ImageUrl = item.ThumbnailImagePath;
        }
    }
}
