/*
 * Builds the rows of an about screen and hands them to its view manager on the UI thread.
 * Initialize reuses rows the view manager already holds, or else builds a default list:
 * legal-document rows, a row that opens a nested list of library license rows, and an app info
 * block. Each clickable row's Click goes through OpenUrl, so links open through the view manager's
 * OpenUrl on the UI thread. The library row instead pushes a new list titled with its own text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Essentials;
using CyleRa.Compete.About.Models;
using CyleRa.Compete.About.ViewManagers;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Base.ViewModels;
using CyleRa.Compete.Util;

namespace CyleRa.Compete.About.ViewModels
{
    public class AboutPageViewModel : BaseViewModel
    {
        /// <summary>
        /// Casts the base view manager, so this is null when the manager given to the base
        /// constructor does not implement IAboutPageViewManager.
        /// </summary>
        protected new IAboutPageViewManager ViewManager => BaseViewManager as IAboutPageViewManager;

        protected IList<ViewItem> Items => ViewManager?.Items;

        public AboutPageViewModel(IAboutPageViewManager viewManager)
            : base(viewManager)
        {
            // No extra configuration
        }

        public virtual void Initialize()
        {
            // Rows the view manager already holds take priority, so a screen that is initialized
            // again keeps its list rather than getting a rebuilt one.
            var items = Items ?? GetDefaultItems();
            RunOnUiThread(() =>
            {
                ViewManager.LoadItems(items);
            });
        }

        protected virtual IList<ViewItem> GetDefaultItems()
        {
            var model = DeviceInfo.Model;
            // The platform name and OS version are joined with one space, then placed with the
            // device model into the platform format.
            var platformVersion = $"{DeviceInfo.Platform} {DeviceInfo.Version}";
            var versionText = string.Format(TextResource.VersionCopyFormat, AppInfo.VersionString, AppInfo.BuildString);
            var platformText = string.Format(TextResource.PlatformCopyFormat, model, platformVersion);
            return new List<ViewItem>
            {
                new AboutListItem
                {
                    Clickable = true,
                    TitleText = TextResource.TermsOfUse,
                    Click = () => OpenUrl(TextResource.TermsOfUse, TextResource.TermsOfUseUrl)
                },
                new AboutListItem
                {
                    Clickable = true,
                    TitleText = TextResource.PrivacyPolicy,
                    Click = () => OpenUrl(TextResource.PrivacyPolicy, TextResource.PrivacyPolicyUrl)
                },
                new AboutListItem
                {
                    Clickable = true,
                    TitleText = TextResource.SellingPersonalData,
                    Click = () => OpenUrl(TextResource.SellingPersonalData, TextResource.SellingPersonalDataUrl)
                },
                new AboutListItem
                {
                    Clickable = true,
                    TitleText = TextResource.CANotice,
                    Click = () => OpenUrl(TextResource.CANotice, TextResource.CANoticeUrl)
                },
                new AboutListItem
                {
                    Clickable = true,
                    Decoration = ViewItem.DecorationStyle.Detail,
                    TitleText = TextResource.ThirdPartyLibraries,
                    Click = () => Show3rdPartyLibraries(TextResource.ThirdPartyLibraries)
                },
                new AboutAppInfoItem
                {
                    VersionText = versionText,
                    PlatformText = platformText,
                    CopyrightText = string.Format(TextResource.CopyrightTextFormat, DateTime.Now.Year)
                }
            };
        }

        protected virtual void OpenUrl(string title, string url)
        {
            RunOnUiThread(() => ViewManager.OpenUrl(title, url));
        }

        protected virtual void Show3rdPartyLibraries(string title)
        {
            var urlsByLib = new Dictionary<string,string>
            {
                { "Akavache", "https://github.com/akavache/Akavache/blob/master/LICENSE" },
                { "Fabric", "https://github.com/fabric/fabric/blob/master/LICENSE" },
                { "Newtonsoft", "https://github.com/JamesNK/Newtonsoft.Json/blob/master/LICENSE.md" },
                { "Polly", "https://github.com/App-vNext/Polly/blob/master/LICENSE.txt" },
                { "Refit", "https://github.com/paulcbetts/refit/blob/master/COPYING" },
                { "Splat", "https://github.com/reactiveui/splat/blob/master/LICENSE" },
                { "Bolts", "https://github.com/BoltsFramework/Bolts-Android/blob/master/LICENSE" },
                { "Facebook", "https://github.com/facebook/facebook-android-sdk/blob/master/LICENSE.txt" },
                { "FlexboxLayout", "https://github.com/google/flexbox-layout/blob/master/LICENSE" }
            };
            // Each dictionary entry becomes a clickable row titled with its key, and its Click
            // opens the entry's value through OpenUrl with the key as title.
            IList<ViewItem> items = urlsByLib.Select(x => new AboutListItem
            {
                TitleText = x.Key,
                Clickable = true,
                Click = () => OpenUrl(x.Key, x.Value)
            }).ToList<ViewItem>();
            RunOnUiThread(() =>
            {
                // The built rows are pushed as a new list titled with the tapped row's text, on
                // the UI thread.
                ViewManager?.PushItems(title, items);
            });
        }
    }
}
