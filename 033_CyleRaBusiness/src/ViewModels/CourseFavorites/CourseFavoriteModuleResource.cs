/*
 * Holds the user-facing text for the course-favorites screens. The word "favorite" is cased
 * through the localizer service; the rest is fixed English. Two formatters turn an address or a
 * review count into display text.
 */
using System;
using CyleRa.Mobile.Models.DataContracts;
using CyleRa.Model;

namespace CyleRa.Business.ViewModels.CourseFavorites
{
    public static class CourseFavoriteModuleResource
    {
        /// <summary>
        /// Resolved from Locator on each read, but it is read only while the static fields below
        /// are initialized.
        /// </summary>
        private static IStringLocalizerService LocalizerService =>
            Locator.Get<IStringLocalizerService>();

        private static string FavoriteTitleCase =>
            LocalizerService.ToTitleCase("favorite");

        private static string FavoriteToLower =>
            LocalizerService.ToLower("favorite");

        private static string FavoritesToLower =>
            LocalizerService.ToLower("favorites");
        
        /// <summary>
        /// These static fields are built once, when the class is first used, so the localizer is
        /// consulted only then and later changes to it are not reflected.
        /// </summary>
        public static string RemoveFavorite = $"Remove {FavoriteTitleCase}";

        public static string ConfirmRemoveFavoriteTitle = $"Remove {FavoriteTitleCase}";
        
        public static string ConfirmRemoveFavoriteMessage = $"Are you sure you want to remove this course from your {FavoritesToLower}?";

        public static string FavoritesViewLoginRequiredTitle = $"Log in to see {FavoritesToLower}";
        
        public static string FavoritesViewLoginRequiredMessage = $"You must be logged in to view {FavoriteToLower} courses";
        
        public static string LoginToFavoriteTitle = $"Login to {FavoriteTitleCase}";
        
        public static string LoginToFavoriteMessage = $"You must login to save {FavoriteToLower} courses";
        
        public static string NoFavoritesTitle = $"No saved {FavoritesToLower}";
        
        public static string NoFavoritesMessage = $"Tap the heart in the upper right of any course and we will save it here for you.";
        
        public static string RemoveFavoriteAction = $"Remove";
        
        public static string CancelAction = $"Cancel";
        
        public static string CloseAction = $"Close";
        
        public static string LoginAction = $"Log in";
        
        public static string NoFavoritesAction = $"Add {FavoriteTitleCase}";

        public static string CourseFavoriteError = $"Unable to {FavoriteToLower} course, please try again later.";

        public static string RemoveCourseFavoriteError = $"Unable to remove course {FavoriteToLower}, try again later.";

        public static string UnknownError = $"An unknown error occurred, please try again later.";

        /// <summary>
        /// Trims Line1 but not Line2, and appends Line2 only when it is not blank. Example: Line1 "
        /// 12 Main St ", Line2 "Suite 4", City "Springfield", code "IL", postal "62701" gives "12
        /// Main St Suite 4, Springfield IL 62701". A null Line1 with that Line2 gives " Suite 4,
        /// ...".
        /// </summary>
        public static Func<Address, string> CourseAddress = (address) =>
        {
            string firstLine = address.Line1?.Trim();

            if (!string.IsNullOrWhiteSpace(address.Line2))
            {
                firstLine += $" {address.Line2}";
            }

            string line = $"{firstLine}, {address.City} {address.StateProvinceCode} {address.PostalCode}";
            return line;
        };

        public static Func<int, string> ReviewsCount = (count) => {
            // Zero or negative counts give an empty string, and 12 gives "12".
            return count > 0 ? $"{count}" : "";
        };
    }
}
