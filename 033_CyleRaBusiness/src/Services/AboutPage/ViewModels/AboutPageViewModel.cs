/*
 * Prepares the About page: Initialize picks the list, may retitle its SolviTro row from the
 * SolviTro service, gives every row a click handler, hands the list to the view manager and
 * reports the screen to analytics. Clicks route by Kind to the third-party list, the view
 * manager's item opener or the SolviTro preference center. Title and OnClick are set on the very
 * item objects received or read from AboutPageResource, so other holders of that list see the
 * changes.
 */
using CyleRa.Business.Services.AboutPage.Models;
using CyleRa.Business.Services.AboutPage;
using System;
using System.Collections.Generic;
using CyleRa.Business.Services.AboutPage.ViewManagers;
using System.Linq;
using Cylera.Social.Model.Services;

namespace CyleRa.Business.Services.AboutPage.ViewModels
{
    public class AboutPageViewModel : IDisposable
    {
        private IList<AboutPageItem> items;
        private readonly IAboutPageViewManager viewManager;

        public string AppVersion { get; set; }

        /// <summary>
        /// A null view manager fails here with ArgumentNullException rather than later in
        /// Initialize.
        /// </summary>
        public AboutPageViewModel(IAboutPageViewManager viewManager)
        {
            this.viewManager = viewManager ?? throw new ArgumentNullException("viewManager");
        }

        /// <summary>
        /// Items may be null; Initialize then falls back to the resource list.
        /// </summary>
        public AboutPageViewModel(IAboutPageViewManager viewManager, IList<AboutPageItem> items) : this(viewManager)
        {
            this.items = items;
        }

        public virtual void Initialize()
        {
            if (items == null) items = CyleRa.Business.Services.AboutPage.AboutPageResource.AboutPageItems;
            var solviTroItem = items.FirstOrDefault(x => x.Kind == AboutPageItem.Type.SolviTro);
            if(solviTroItem != null)
            {
                var solviTroService = Locator.Get<ISolviTroService>();
                // The SolviTro title changes only when the service exists, has initialized and
                // returns a non-empty titleText.
                if(solviTroService != null && solviTroService.DidInitializeSuccessfully())
                {
                    solviTroService.LoadData();
                    var title = solviTroService.GetStringTextFromData("titleText", "");
                    if (!string.IsNullOrEmpty(title))
                    {
                        solviTroItem.Title = title;
                    }
                }
            }
            // Handlers are attached before the list reaches the view, so every shown row already
            // has a click action.
            HookAboutPageItemsClick(items);
            viewManager.ShowAboutPageItemsList(items);
            CyleRa.Business.AppAnalytics.ReportAboutUsScreen();
        }

        void ShowThirdPartyItems()
        {
            IList<AboutPageItem> thirdPartyItems = CyleRa.Business.Services.AboutPage.AboutPageResource.ThirdPartyItems;
            viewManager.ShowThirdPartyItemsList(thirdPartyItems);
        }

        void HookAboutPageItemsClick(IList<AboutPageItem> aboutPageItems)
        {
            foreach (var item in aboutPageItems)
            {
                // Each handler captures its own item, since a foreach variable is fresh per
                // iteration; a kind with no branch, such as AppInfo, gets a handler that does
                // nothing.
                item.OnClick = new Action(() =>
                {
                    if (item.Kind == AboutPageItem.Type.ThirdParty)
                    {
                        ShowThirdPartyItems();
                    }
                    else if (item.Kind == AboutPageItem.Type.Link || item.Kind == AboutPageItem.Type.PlainText)
                    {
                        viewManager.OpenAboutPageItem(item);
                    }
                    else if (item.Kind == AboutPageItem.Type.SolviTro)
                    {
                        // The service is looked up again at click time, so if it is missing or not
                        // initialized the row opens like a link.
                        var solviTroService = Locator.Get<ISolviTroService>();
                        if (solviTroService != null && solviTroService.DidInitializeSuccessfully())
                        {
                            viewManager.ShowSolviTroPreferenceCenter();
                        }
                        else
                        {
                            viewManager.OpenAboutPageItem(item);
                        }
                    }
                });
            }
        }

        public void Dispose()
        {
        }
    }
}
