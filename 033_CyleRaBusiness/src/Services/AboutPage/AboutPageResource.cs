/*
 * Supplies the static data behind the About page: license link lists for shared, iOS and Android
 * libraries, app version and device model text looked up through the locator on each read, and a
 * helper merging a caller's items with the shared licenses sorted by title. Every list is a
 * settable static property, so an assignment replaces it for all later readers. AboutPageViewModel
 * reads ThirdPartyItems when a third-party row is clicked and AboutPageItems when it was given no
 * list.
 */
using System.Collections.Generic;
using System.Linq;
using CyleRa.Business.Common;
using CyleRa.Business.Services.AboutPage.Models;
using CyleRa.Business.Util;
using CyleRa.Model;

namespace CyleRa.Business.Services.AboutPage
{
    public static class AboutPageResource
    {
        /// <summary>
        /// Starts empty and nothing in this class fills it, so the third-party screen shows an
        /// empty list until some caller assigns one.
        /// </summary>
        public static IList<AboutPageItem> ThirdPartyItems { get; set; } = new List<AboutPageItem>();

        /// <summary>
        /// Six license links shared by both platforms, and the only list CombineAndSort appends; no
        /// entry sets Kind, so each keeps the Link default.
        /// </summary>
        public static IList<AboutPageItem> ThirdPartyItems_Common { get; set; } = new List<AboutPageItem>
        {
            new AboutPageItem { Title = "Akavache", DestinationUrl = "https://github.com/akavache/Akavache/blob/master/LICENSE" },
            new AboutPageItem { Title = "Fabric", DestinationUrl = "https://github.com/fabric/fabric/blob/master/LICENSE" },
            new AboutPageItem { Title = "Newtonsoft", DestinationUrl = "https://github.com/JamesNK/Newtonsoft.Json/blob/master/LICENSE.md" },
            new AboutPageItem { Title = "Polly", DestinationUrl = "https://github.com/App-vNext/Polly/blob/master/LICENSE.txt" },
            new AboutPageItem { Title = "Refit", DestinationUrl = "https://github.com/paulcbetts/refit/blob/master/COPYING" },
            new AboutPageItem { Title = "Splat", DestinationUrl = "https://github.com/reactiveui/splat/blob/master/LICENSE" }
        };

        /// <summary>
        /// Eleven license links specific to iOS; CombineAndSort does not include them.
        /// </summary>
        public static IList<AboutPageItem> ThirdPartyItems_iOS { get; set; } = new List<AboutPageItem>
        {
            new AboutPageItem { Title = "iCarousel", DestinationUrl = "https://github.com/nicklockwood/iCarousel/blob/master/LICENCE.md" },
            new AboutPageItem { Title = "Facebook", DestinationUrl = "https://github.com/facebook/facebook-ios-sdk/blob/master/LICENSE" },
            new AboutPageItem() { Title = "FloatLabeledEntry", DestinationUrl = "https://github.com/gshackles/FloatLabeledEntry/blob/master/LICENSE" },
            new AboutPageItem() { Title = "FSCalendar", DestinationUrl = "https://github.com/WenchaoD/FSCalendar/blob/master/LICENSE" },
            new AboutPageItem() { Title = "Lottie", DestinationUrl = "https://github.com/airbnb/lottie-ios/blob/master/LICENSE" },
            new AboutPageItem() { Title = "HtmlAgilityPack", DestinationUrl = "https://github.com/Clancey/HtmlAgilityPack/blob/master/LICENSE" },
            new AboutPageItem() { Title = "Masonry", DestinationUrl = "https://github.com/SnapKit/Masonry/blob/master/LICENSE" },
            new AboutPageItem() { Title = "MXParallaxHeader", DestinationUrl = "https://github.com/maxep/MXParallaxHeader/blob/master/LICENSE" },
            new AboutPageItem() { Title = "RangeSlider", DestinationUrl = "https://github.com/halkar/xamarin-range-slider/blob/master/LICENSE" },
            new AboutPageItem() { Title = "SFProgressCircle", DestinationUrl = "https://github.com/sfcd/SFProgressCircle/blob/master/LICENSE" },
            new AboutPageItem() { Title = "SVProgressHUD", DestinationUrl = "https://github.com/SVProgressHUD/SVProgressHUD/blob/master/LICENSE" }
        };

        /// <summary>
        /// Three license links specific to Android; CombineAndSort leaves these out as well.
        /// </summary>
        public static IList<AboutPageItem> ThirdPartyItems_Droid { get; set; } = new List<AboutPageItem>
        {
            new AboutPageItem { Title = "Bolts", DestinationUrl = "https://github.com/BoltsFramework/Bolts-Android/blob/master/LICENSE" },
            new AboutPageItem { Title = "Facebook", DestinationUrl = "https://github.com/facebook/facebook-android-sdk/blob/master/LICENSE.txt" },
            new AboutPageItem() { Title = "FlexboxLayout", DestinationUrl = "https://github.com/google/flexbox-layout/blob/master/LICENSE" }
        };

        /// <summary>
        /// Resolves IDeviceInfoService from the locator on every read, so the text is never cached
        /// here.
        /// </summary>
        public static string DeviceModelDescription
        {
            get
            {
                return Locator.Get<IDeviceInfoService>().GetDeviceModelDescription();
            }
        }

        /// <summary>
        /// Likewise fetches IAppVersionService.Version on every read.
        /// </summary>
        public static string AppVersion
        {
            get
            {
                return Locator.Get<IAppVersionService>().Version;
            }
        }

        /// <summary>
        /// Builds the version text, with the hash optional and shown only when it has visible
        /// characters.
        /// </summary>
        public static string AppVersionCopy(string githash = null)
        {
            // Null, empty or whitespace-only hashes add nothing, leaving just the word Version,
            // the number and the model line.
            if (string.IsNullOrWhiteSpace(githash))
            {
                githash = string.Empty;
            }
            else
            {
                // Wraps the hash in parentheses with no space before it: version 4.1 with hash
                // 9f3c gives Version 4.1(9f3c).
                githash = $"({githash})";
            }

            // Trim affects only the ends: an empty model description loses its trailing newline
            // and yields one line, while the inner newline stays whenever a description follows.
            return $"Version {AppVersion}{githash}\n{CyleRa.Business.Services.AboutPage.AboutPageResource.DeviceModelDescription}".Trim();
        }

        /// <summary>
        /// Passes through AboutPageConstant.AboutPageItems, the fallback list
        /// AboutPageViewModel.Initialize uses when built without items.
        /// </summary>
        public static IList<AboutPageItem> AboutPageItems
        {
            get
            {
                return AboutPageConstant.AboutPageItems;
            }
        }

        /// <summary>
        /// Appends the six shared license items to the caller's list and sorts everything by Title
        /// into a new list, leaving the input list unchanged.
        /// </summary>
        public static IList<AboutPageItem> CombineAndSort(IList<AboutPageItem> items)
        {
            // OrderBy is stable, so equal titles keep input order with the caller's items first; a
            // null items argument makes Concat throw ArgumentNullException, and the culture-aware
            // default string comparer decides title order.
            return items.Concat(ThirdPartyItems_Common).OrderBy(x => x.Title).ToList();
        }
    }
}
