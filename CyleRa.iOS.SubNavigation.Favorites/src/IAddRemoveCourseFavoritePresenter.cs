using System;

namespace CyleRa.iOS.SubNavigation.Favorites
{
    /// <summary>
    /// The course screen that shows and changes one course's favourite state; the favourites
    /// service reports the state, a missing login and failures to it.
    /// </summary>
    public interface IAddRemoveCourseFavoritePresenter
    {
        void UpdateFavoriteUi(bool isFavorite);

        void OnCourseFavoriteNotAuthenticated();

        void ShowCourseFavoriteError(Exception ex, string message);
    }
}
