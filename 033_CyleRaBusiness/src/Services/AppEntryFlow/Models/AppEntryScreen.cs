/*
 * Data for a single intro screen: button texts, HTML body, an optional promo code, and the action
 * and click callback the view model uses.
 */
using System;
using CyleRa.Business.Services.Models;

namespace CyleRa.Business.Services.AppEntryFlow.Models
{
    public class AppEntryScreen : BaseUiScreen
    {
        #region Public Properties

        public string PrimaryButtonText { get; set; }

        public string SecondaryButtonText { get; set; }

        public bool ShowSkipButton { get; set; } = true;

        public bool ShowGPHeader { get; set; } = false;

        public string BodyHTMLText { get; set; }

        /// <summary>
        /// Decides what the view model does when this screen is tapped; Default moves forward, and
        /// on the last screen it exits.
        /// </summary>
        public AppEntryAction Action { get; set; } = AppEntryAction.Default;

        public string PromoCode { get; set; }

        /// <summary>
        /// Set by the view model at initialization so that clicking the screen routes to
        /// OnScreenAction.
        /// </summary>
        public Action Click { get; set; }

        #endregion
    }
}
