/*
 * Forwards consent-screen calls to the service it is given and supplies the preference-center keys
 * for the confirm and always-active labels. The constructor clears the service's cached toggles,
 * so each new view model starts from the SDK's stored consent. Call Load before GetData or the
 * label getters, or they return only defaults.
 */
using System;
using System.Collections.Generic;
using Cylera.Social.Model.Services;
using Cylera.Social.Model.Models;

namespace CyleRa.Social.ViewModels.SolviTro
{
    /// <summary>
    /// Thin wrapper over ISolviTroService that the consent screen uses.
    /// </summary>
    public class SolviTroViewModel
    {
        protected ISolviTroService solviTroService;

        public SolviTroViewModel(ISolviTroService service)
        {
            solviTroService = service ?? throw new ArgumentNullException(nameof(service));

            solviTroService.ResetConsentValues();
        }

        public virtual void Load()
        {
            solviTroService.LoadData();
        }

        public virtual List<Cylera.Social.Model.Models.SolviTro> GetData()
        {
            return solviTroService.GetData();
        }

        public virtual string GetConfirmText()
        {
            // Falls back to Confirm My Choices when the loaded data has no text for this key.
            return solviTroService.GetStringTextFromData("savePreferencesButtonText", "Confirm My Choices");
        }

        public virtual string GetAlwaysActiveText()
        {
            // Returns an empty string when the loaded data has no such text.
            return solviTroService.GetStringTextFromData("purposeListItemAlwaysActiveLabelText");
        }

        public virtual bool ConsentValueForKey(string key)
        {
            return solviTroService.ConsentValueForKey(key);
        }

        public virtual void UpdateValueForKey(string key, bool isOn)
        {
            solviTroService.UpdateValueForKey(key, isOn);
        }

        public virtual void CloseTapped()
        {
            solviTroService.CloseTapped();
        }

        public virtual void ConfirmedTapped()
        {
            solviTroService.ConfirmedTapped();
        }
    }
}
