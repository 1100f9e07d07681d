using CyleRa.Mobile.Models.DataContracts;

namespace CyleRa.Droid.Fragments.Subnavigation.Favorites
{
    /// <summary>
    /// A row of the favourite courses list, filled by CourseFavoriteViewUtil.
    /// </summary>
    public interface ICourseFavoriteView
    {
        int FacilityId { get; set; }

        FacilityDetail FacilityDetail { get; set; }

        string Name { set; }

        string Address { set; }

        string ImageUrl { set; }

        void SetReviews(string count, float? average);
    }
}
