/*
 * Adds favorite-state display and commit notification to the presenter and base view contracts.
 */
using CyleRa.Business.Common;
namespace CyleRa.Droid.Fragments.Subnavigation.Favorites
{
	using CyleRa.iOS.SubNavigation.Favorites;

    public interface ICourseFavoriteViewHost : IAddRemoveCourseFavoritePresenter, IBaseViewManager
    {
		void UpdateFavoriteUi(bool isFavorite);

		void OnFavoriteCommitted(bool isAdd);
    }
}
