/*
 * Builds the ordered list of icon addresses a view can try for a menu group: facility-specific
 * first, then the per-category default, then a fixed backup. Templates come from CommonText and
 * are filled by replacing double-brace tokens. Any template that is blank or cannot be filled is
 * left out.
 */
using System;
using System.Collections.Generic;
using Cylera.Smart.Play.ViewModels.Menus.Data;

namespace Cylera.Smart.Play.ViewModels.Utils
{
    public static class MenuItemUtil
    {
        private const string CategoryNamePlaceholder = "{{categoryNamePlaceholder}}";
        private const string FacilityIdPlaceholder = "{{facilityIdPlaceholder}}";

        private static string DefaultIconUrlTemplate => CommonText.LandingPageDefaultMenuItemIconUrlTemplate;
        private static string FacilityIconUrlTemplate => CommonText.LandingPageFacilityMenuItemIconUrlTemplate;
        private static string BackupIconUrlTemplate => CommonText.LandingPageMenuItemBackUpIconUrl;

        public static List<string> GetOrderedImageUrls(this MenuItemGroup itemGroup)
        {
            // A null group gets only the backup icon.
            if (itemGroup == null)
            {
                return new List<string>() { BackupIconUrlTemplate };
            }

            var urlList = new List<string>();

            // The list order is the priority order, so a caller trying entries in turn falls back
            // to later ones.
            var facilityUrl = FormatFacilityMenuItemGroupIconUrl(itemGroup);
            if (!string.IsNullOrEmpty(facilityUrl))
            {
                urlList.Add(facilityUrl);
            }

            var defaultUrl = FormatDefaultMenuItemGroupIconUrl(itemGroup);
            if (!string.IsNullOrEmpty(defaultUrl))
            {
                urlList.Add(defaultUrl);
            }

            if (!(string.IsNullOrEmpty(BackupIconUrlTemplate)))
            {
                urlList.Add(BackupIconUrlTemplate);
            }

            return urlList;
        }
        private static string FormatDefaultMenuItemGroupIconUrl(MenuItemGroup itemGroup)
        {
            if (string.IsNullOrWhiteSpace(DefaultIconUrlTemplate) || string.IsNullOrWhiteSpace(itemGroup?.Name))
            {
                return null;
            }

            try
            {
                // Example: group name "Hot Dogs" gives the key "HotDogs", which replaces the
                // category token.
                var categoryName = GetCategoryKey(itemGroup);
                return DefaultIconUrlTemplate.SetUrlValue(CategoryNamePlaceholder, categoryName);
            }
            catch (Exception)
            {
                return null;
            }
        }


        private static string FormatFacilityMenuItemGroupIconUrl(MenuItemGroup itemGroup)
        {
            // Also needs a facility id; without one, only the default and backup entries remain.
            if (string.IsNullOrWhiteSpace(FacilityIconUrlTemplate) || string.IsNullOrWhiteSpace(itemGroup?.Name) || !itemGroup.FacilityId.HasValue)
            {
                return null;
            }

            try
            {
                var categoryName = GetCategoryKey(itemGroup);
                var facilityId = itemGroup.FacilityId.Value.ToString();
                // Both tokens are replaced at every occurrence: facility 42 and "Hot Dogs" put 42
                // and HotDogs into their slots.
                return FacilityIconUrlTemplate.SetUrlValue(CategoryNamePlaceholder, categoryName).SetUrlValue(FacilityIdPlaceholder, facilityId);
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static string GetCategoryKey(this MenuItemGroup itemGroup)
        {
            // Removes only spaces; case and other characters are kept.
            return itemGroup.Name.Replace(" ", string.Empty);
        }

        private static string SetUrlValue(this string url, string placeholder, string value)
        {
            // Replaces every occurrence; a missing token leaves the string unchanged.
            return url.Replace(placeholder, value);
        }
    }

}
