/*
 * View model for the intro flow. It loads the intro screens, wires each screen's click to
 * OnScreenAction, and tells the view manager which screen to show or when to exit. Initialization
 * must run first, because navigation and actions read Screens. A tap copies any promo code to the
 * clipboard, then either asks the view manager to open location, notification or privacy prompts,
 * or, on the last screen, exits and opens a tee-time search deep link.
 */
using CyleRa.Business.Services.AppEntryFlow.Models;
using CyleRa.Business.Services.AppEntryFlow.ViewManagers;
using CyleRa.Business.Services.DeepLinks;
using CyleRa.Business.Services.DeepLinks.Util;
using CyleRa.Model;
using System;
using System.Collections.Generic;
using Xamarin.Essentials;

namespace CyleRa.Business.Services.AppEntryFlow.ViewModels
{
    public class AppEntryDisplayViewModel
    {
        #region Public Properties

        public const string ScreenImage1 = "app_intro_1";
        public const string ScreenImage2 = "app_intro_2";
        public const string ScreenImage4 = "app_intro_4";
        public const string ScreenImage5 = "app_intro_5";
        public const string ScreenImage6 = "app_intro_6";
        public const string ScreenImage7 = "app_intro_7";

        public IList<AppEntryScreen> Screens { get; protected set; }

        /// <summary>
        /// 0 while screens are not yet loaded.
        /// </summary>
        public int ScreenCount => Screens?.Count ?? 0;

        #endregion

        #region Protected Properties

        protected readonly IAppEntryDisplayViewManager viewManager;

        protected IDeepLinkService DeepLinkService => Locator.Get<IDeepLinkService>();

        #endregion

        #region Constructors

        public AppEntryDisplayViewModel(IAppEntryDisplayViewManager viewManager)
        {
            this.viewManager = viewManager ?? throw new ArgumentNullException(nameof(viewManager));
        }

        #endregion

        #region Public Methods

        public virtual int IndexOfScreen(AppEntryScreen screen)
            => Screens?.IndexOf(screen) ?? -1;

        /// <summary>
        /// Returns null when screens are not loaded or the index is past the end.
        /// </summary>
        public virtual AppEntryScreen ScreenAtIndex(int index)
            => Screens == null || index > ScreenCount - 1 ? null : Screens[index];

        public virtual void InitializeAppEntry()
        {
            // The order matters: screens get their Click callbacks before OnScreensLoaded hands
            // them to the view.
            viewManager.OnInitialized();
            Screens = GetScreens();
            SetOnClickAction(Screens);
            viewManager.OnScreensLoaded(Screens);
        }

        public virtual void OnScreenAction(AppEntryScreen screen)
        {
            if (screen == null) return;

            //if promo code is not empty, copy to clipboard
            if (!string.IsNullOrWhiteSpace(screen.PromoCode))
            {
                // Not awaited; the copy is started, and the screen's action runs without waiting
                // for it to finish.
                Clipboard.SetTextAsync(screen.PromoCode);
            }

            var index = IndexOfScreen(screen);
            // Screens that are not in the loaded list are ignored after the copy.
            if (index == -1) return;

            PerformAction(screen.Action, index);
        }

        public virtual void GoToNextScreen(int screenIndex)
        {
            if (screenIndex < 0) return;

            // With 3 screens, index 2 exits, while index 1 goes to Screens[2].
            var loadExplore = screenIndex == Screens.Count - 1;
            if (loadExplore)
            {
                viewManager?.OnExit();
            }
            else
            {
                viewManager?.OnGotoScreen(Screens[screenIndex + 1]);
            }
        }

        #endregion

        #region Protected Methods

        protected virtual IList<AppEntryScreen> GetScreens()
        {
            return CyleraUiConstant.AppEntryData;
        }

        protected virtual void PerformAction(AppEntryAction action, int screenIndex)
        {
            if (Screens == null) return;
            switch (action)
            {
                case AppEntryAction.Location:
                    viewManager?.OpenLocation();
                    break;
                case AppEntryAction.Notifications:
                    viewManager?.OpenNotification();
                    break;
                case AppEntryAction.Privacy:
                    viewManager?.OpenPrivacy();
                    break;
                // Default action only does something on the last screen: with 3 screens, index 2
                // gives 2 + 1 == 3, so the flow exits and opens a tee-time search with radius 25
                // sorted by distance. Earlier screens do nothing here.
                default:
                    var loadExplore = screenIndex + 1 == Screens?.Count;
                    if (loadExplore)
                    {
                        viewManager?.OnExit();

                        var url = $"{DeepLinkConstants.BaseDomainUrl}/tee-times/search#radius=25&sortby=Facilities.Distance.0";
                        DeepLinkService.TryOpenDeepLink(url);
                    }
                    break;
            }
        }

        /// <summary>
        /// Each lambda captures its own loop screen, so every click reports the screen that was
        /// clicked; running this again replaces the earlier callbacks.
        /// </summary>
        protected virtual void SetOnClickAction(IList<AppEntryScreen> screens)
        {
            if (screens == null) return;
            foreach (var screen in screens)
            {
                screen.Click = () => OnScreenAction(screen);
            }
        }

        #endregion
    }
}
