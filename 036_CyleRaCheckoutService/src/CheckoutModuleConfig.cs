using System;

namespace CyleRa.Checkout.Service
{
    /// <summary>
    /// Provides configuration settings for CyleRaCheckoutModule
    /// </summary>
    public static class CheckoutModuleConfig
    {
        #region Properties
        /// <summary>
        /// Determines whether to show the MasterPass ad on the payment wallet
        /// </summary>
        public static Boolean ShowMasterPassAd = true;

        #endregion

        #region Strings
        /// <summary>
        /// URL opened by the MasterPass Ad button for buying through the MasterPass website
        /// </summary>
        public static String MasterPassAdUrl = "https://masterpass.com/us/";

        /// <summary>
        /// Determines whether to show the button for navigating to the Payment Manager
        /// </summary>
        public static Boolean ShowPaymentManagerAd = true;

        #endregion
    }
}
