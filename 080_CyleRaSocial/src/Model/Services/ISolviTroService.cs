/*
 * Contract for a consent-management service. It is initialized with a domain id and a native
 * helper, then loads its data, reads and changes consent values per key, and reads display strings
 * with fallbacks.
 */
using System;
using System.Collections.Generic;
using Cylera.Social.Model.Models;
using SolviTro;

namespace Cylera.Social.Model.Services
{
    public interface ISolviTroService
    {
        string GetCCPAString(string key = SolviTroConstants.CCPAStringKey);
        /// <summary>
        /// Every parameter after service has a default, and callback defaults to null.
        /// </summary>
        void Initialize(string domainId, INativeSolviTroService service, string domainDataUrl = "https://mobile-data.solvitro.io/bannersdk/v2/applicationdata", string languageCode = "", string storageLocation = "cdn.cookielaw.org", string apiVersion = "6.25.1", Action<initOTSDKDataCallbackPayload> callback = null);
        void LoadData();
        void ResetConsentValues();
        void CloseTapped();
        void ConfirmedTapped();
        /// <summary>
        /// Consent keys are the group ids also carried by SolviTroStatus.
        /// </summary>
        void UpdateValueForKey(string key, bool isOn);
        bool ConsentValueForKey(string key);
        List<Models.SolviTro> GetData();
        /// <summary>
        /// SolviTroConstants pairs data keys with default texts in the (key, defaultVal) shape this
        /// method takes.
        /// </summary>
        string GetStringTextFromData(string key, string defaultVal = "");
        event EventHandler<bool> ConsentValuesUpdated;
        bool DidInitializeSuccessfully();
    }
}
