/*
 * Wraps the CMPSDK shared instance for a consent screen. Initialize starts the SDK and subscribes
 * to its events, LoadData stores the preference-center JSON in data, and GetData turns that JSON
 * into display rows. Consent toggles are cached in toggledGroups: ConsentValueForKey fills the
 * cache lazily from the SDK, and UpdateValueForKey writes to both the cache and the SDK. When the
 * SDK reports saved consent, ConsentValuesUpdated is raised with the status of the CCPACategoryKey
 * category. Call Initialize first, LoadData before GetData, and ResetConsentValues to drop cached
 * toggles.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using Cylera.Social.Model.Services;
using System.Linq;
using Cylera.Social.Model.Models;
using SolviTro;
using Newtonsoft.Json.Linq;
using System.Text.RegularExpressions;

namespace CyleRa.Social.ViewModels.SolviTro
{
    public class SolviTroService : ISolviTroService
    {
        /// <summary>
        /// Preference-center JSON from the last LoadData. It is null until then, and every lookup
        /// falls back to its default while it is null.
        /// </summary>
        protected JObject data;

        //Variables to keep track of consent changes so we can save without closing and reopening the SDK
        protected Dictionary<string, bool> toggledGroups;

        public event EventHandler<bool> ConsentValuesUpdated;

        //CCPA specific key, value
        public virtual string CCPACategoryKey => "SPD_BG";
        /// <summary>
        /// Group id used when a group has no CustomGroupId. It is also sent to the SDK alongside
        /// CCPACategoryKey, so the two categories get the same value.
        /// </summary>
        public virtual string CCPADummyKey => "dummy";

        public virtual string TitleDataKey => "titleText";
        public virtual string TitleDefaultValue => "Do Not Sell my Personal Information";

        public virtual string DescriptionKey => "descriptionText";

        public virtual string GroupTitleKey => "groupSectionTitle";
        public virtual string GroupTitleDefaultValue => "Manage Preferences";

        protected INativeSolviTroService nativeService;

        /// <summary>
        /// didInitialize is set once the SDK init callback runs at all; didInitializeSuccessfully
        /// is set only when that callback carried no exception. Both stay false until then.
        /// </summary>
        protected bool didInitialize;
        protected bool didInitializeSuccessfully;

        public SolviTroService()
        {
            toggledGroups = new Dictionary<string, bool>();
        }

        /// <summary>
        /// Call once per instance: each call adds another event subscription, so a second call
        /// would make the handler run twice per event. An empty languageCode means the code is
        /// derived from the current UI culture.
        /// </summary>
        public virtual void Initialize(string domainId, // Required
                                       INativeSolviTroService service, // Required
                                       string domainDataUrl = "https://mobile-data.solvitro.io/bannersdk/v2/applicationdata",
                                       string languageCode = "",
                                       string storageLocation = "cdn.cookielaw.org",
                                       string apiVersion = "6.25.1",
                                       Action<initOTSDKDataCallbackPayload> callback = null)
        {
            nativeService = service;

            if (string.IsNullOrEmpty(languageCode))
            {
                // Example: a UI culture of fr-FR gives fr. An empty name, or one that is not two
                // letters, falls back to en.
                var languageName = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;

                if (!string.IsNullOrEmpty(languageName) && languageName.Length == 2)
                {
                    languageCode = languageName;
                }
                else
                {
                    languageCode = "en";
                }
            }

            var parameters = new Dictionary<string, string>{
                { "domaindata_url", domainDataUrl },
                { "storageLocation", storageLocation },
                { "domainIdentifier", domainId },
                { "languageCode", languageCode},
                { "apiVersion", apiVersion }
            };

            // Subscribing before init means events the SDK raises while initializing already reach
            // the handler.
            CMPSDK.sharedInstance.SolviTroEventsSubscription += SharedInstanceSolviTroEventsSubscription;

            CMPSDK.sharedInstance.initOTSDKData(parameters, (callbackPayload) =>
            {
                didInitialize = true;
                didInitializeSuccessfully = !callbackPayload.hasException;

                // The caller's callback runs before the exception check, so it also sees failed
                // initializations.
                callback?.Invoke(callbackPayload);

                if (callbackPayload.hasException)
                {
                    Debug.WriteLine(callbackPayload.exception.ToString());
                    return;
                }

                var ccpaString = service.GetCCPAString("IABUSPrivacy_String");

                // Reading these through ConsentValueForKey also caches both values in
                // toggledGroups.
                var optValueForCCPA = ConsentValueForKey(CCPACategoryKey);
                var dummyValue = ConsentValueForKey(CCPADummyKey);

                var userStoredJson = CMPSDK.sharedInstance.dataSubjectID;

                Debug.WriteLine($"SolviTro - Init - OT SDK LOADED - {userStoredJson} | CCPA: {ccpaString} | {CCPACategoryKey}: {optValueForCCPA} | {CCPADummyKey}: {dummyValue}");
            });
        }

        public virtual void LoadData()
        {
            // GetData and GetStringTextFromData read only this field, so they return defaults
            // until this has run.
            this.data = CMPSDK.sharedInstance.dataForPreferenceCenter;
        }

        public virtual void CloseTapped()
        {
            Debug.WriteLine("SolviTro - Service - CloseTapped");
            CMPSDK.sharedInstance.bannerClose();
        }

        public virtual void ConfirmedTapped()
        {
            Debug.WriteLine("SolviTro - Service - ConfirmedTapped");
            CMPSDK.sharedInstance.saveChanges();
        }

        //Consent Values
        public virtual bool ConsentValueForKey(string key)
        {
            // A cached value wins, so a toggle set through UpdateValueForKey is returned as set.
            // Otherwise the SDK status is read once, 1 counts as on and anything else as off, and
            // the result stays cached until ResetConsentValues.
            if (toggledGroups.ContainsKey(key))
            {
                return toggledGroups[key];
            }

            var consentStatus = CMPSDK.sharedInstance.getConsentStatusForCategory(key) == 1;

            toggledGroups.Add(key, consentStatus);

            return consentStatus;
        }

        public virtual void UpdateValueForKey(string key, bool isOn)
        {
            Debug.WriteLine($"SolviTro - Service - UpdateValueForKey: {key} | {isOn}");
            // Remove then Add replaces any cached value; Add alone would throw on an existing key.
            if (toggledGroups.ContainsKey(key))
            {
                toggledGroups.Remove(key);
            }

            toggledGroups.Add(key, isOn);

            CMPSDK.sharedInstance.updateConsentValueForCategory(key, isOn, true);

            // Changing the CCPA category also sends the same value for the dummy category to the
            // SDK.
            if (key == CCPACategoryKey)
            {
                CMPSDK.sharedInstance.updateConsentValueForCategory(CCPADummyKey, isOn, true);
            }
        }

        /// <summary>
        /// Rows come out in a fixed order: title, the description if there is one, the group
        /// section title, then one row per parent group. Without loaded data or groups, the list
        /// holds only 2 or 3 rows.
        /// </summary>
        public virtual List<Cylera.Social.Model.Models.SolviTro> GetData()
        {
            var ret = new List<Cylera.Social.Model.Models.SolviTro>();

            //Title
            var titleText = GetTitleText();

            ret.Add(new Cylera.Social.Model.Models.SolviTro { Title = titleText });

            //Description
            var description = GetStringTextFromData(DescriptionKey);

            if (!string.IsNullOrEmpty(description))
            {
                // Curly quotes become straight ones and newlines are removed before the regex
                // strips every non-ASCII character; in the other order the quotes would be
                // deleted. Example: We’re “in” followed by a newline becomes We're "in".
                var descriptionText = description.Replace('“', '"')
                                                 .Replace('”', '"')
                                                 .Replace('’', '\'')
                                                 .Replace("\n", "");
                descriptionText = Regex.Replace(descriptionText, @"[^\u0000-\u007F]", string.Empty);
                ret.Add(new Cylera.Social.Model.Models.SolviTro { Title = descriptionText, IsHTMLString = true });
            }

            //Group toggles
            var manageTitle = GetStringTextFromData(GroupTitleKey, GroupTitleDefaultValue);

            ret.Add(new Cylera.Social.Model.Models.SolviTro { Title = manageTitle });

            if (data?["groups"] is JArray groups && groups.Count > 0)
            {
                // Only groups flagged isParent become rows; the others are skipped.
                var firstGroup = groups.Where(g => (bool)g["isParent"]).ToList();

                for (int i = 0; i < firstGroup.Count; i++)
                {
                    var groupName = firstGroup[i]["GroupName"]?.ToString();
                    groupName = string.IsNullOrEmpty(groupName) ? "" : groupName;

                    var descriptionText = firstGroup[i]["GroupDescription"]?.ToString();
                    descriptionText = string.IsNullOrEmpty(descriptionText) ? "" : descriptionText;

                    if (!string.IsNullOrEmpty(descriptionText))
                    {
                        var propertyText = descriptionText.Replace('“', '"')
                                                          .Replace('”', '"')
                                                          .Replace('’', '\'')
                                                          .Replace("\n", "");
                        descriptionText = Regex.Replace(propertyText, @"[^\u0000-\u007F]", string.Empty);
                    }

                    var status = firstGroup[i]["Status"]?.ToString();
                    // A status of always active, in any letter case, gives a row without a toggle.
                    // Every other status gets a toggle bound to its group id.
                    if (!string.IsNullOrWhiteSpace(status) && status.ToLower() == "always active")
                    {
                        ret.Add(new SolviTroAlwaysStatus { Title = groupName, DescriptionText = descriptionText });
                    }
                    else
                    {
                        var groupId = firstGroup[i]["CustomGroupId"]?.ToString();

                        // A group with no CustomGroupId shares the dummy key's consent value.
                        groupId = string.IsNullOrEmpty(groupId) ? CCPADummyKey : groupId;

                        // Status comes through ConsentValueForKey, so building the rows also fills
                        // the toggle cache.
                        ret.Add(new SolviTroStatus
                        {
                            Title = groupName,
                            GroupId = groupId,
                            Status = ConsentValueForKey(groupId),
                            DescriptionText = descriptionText
                        });
                    }
                }
            }

            return ret;
        }

        public virtual string GetStringTextFromData(string key, string defaultVal = "")
        {
            // Returns defaultVal when data is not loaded, when the key is absent, or when its text
            // is empty.
            var data = this.data?[key]?.ToString();

            if (!string.IsNullOrEmpty(data))
            {
                return data;
            }

            return defaultVal;
        }

        /// <summary>
        /// Needs the nativeService stored by Initialize.
        /// </summary>
        public virtual string GetCCPAString(string key = "IABUSPrivacy_String")
        {
            return nativeService.GetCCPAString(key);
        }

        public virtual void ResetConsentValues()
        {
            toggledGroups.Clear();
        }

        public virtual bool DidInitializeSuccessfully()
        {
            // False until the init callback has run, and also after a failed init.
            return didInitialize && didInitializeSuccessfully;
        }

        protected virtual void SharedInstanceSolviTroEventsSubscription(object sender, SolviTroEventArgs e)
        {
            Debug.WriteLine($"SolviTro - Event: {e.eventName} | {e.eventPropertybag}");

            switch (e.eventName)
            {
                case SolviTroEvent.EventNamesEnum.savedConsent2P:
                    {
                        // Ignored until a successful init. The saved profile is scanned for the
                        // first entry whose CustomGroupId contains the CCPA key as a substring.
                        // The event is then raised once, with true when the SDK status for that
                        // key is 1, and the loop stops.
                        if (DidInitializeSuccessfully())
                        {
                            var profile = CMPSDK.sharedInstance.getSavedConsentProfile();

                            foreach (var p in profile)
                            {
                                var customGroupId = (string)p["CustomGroupId"];

                                if (!string.IsNullOrEmpty(customGroupId) && customGroupId.Contains(CCPACategoryKey))
                                {
                                    var savedStatus = (string)p["consent_status"];
                                    var optValueForCCPA = CMPSDK.sharedInstance.getConsentStatusForCategory(CCPACategoryKey);
                                    var dummyValueForCCPA = CMPSDK.sharedInstance.getConsentStatusForCategory(CCPADummyKey);

                                    Debug.WriteLine($"\tFound: {CCPACategoryKey}: {optValueForCCPA} | From Profile: {savedStatus} | {CCPADummyKey} | {dummyValueForCCPA}");

                                    ConsentValuesUpdated?.Invoke(null, optValueForCCPA == 1);
                                    break;
                                }
                            }
                        }
                    }
                    break;
                case SolviTroEvent.EventNamesEnum.banner2PGeneralException:
                    {
                        Debug.WriteLine(e.exception.ToString());
                        Debug.WriteLine(e.eventPropertybag.ToString());
                    }
                    break;
                case SolviTroEvent.EventNamesEnum.pc2PGeneralException:
                    {
                        Debug.WriteLine(e.exception.ToString());
                        Debug.WriteLine(e.eventPropertybag.ToString());
                    }
                    break;
                case SolviTroEvent.EventNamesEnum.onLandingPage2P:
                    Debug.WriteLine(e.eventPropertybag.ToString());
                    break;
                default:
                    break;
            }
        }

        //Helpers
        public bool IsCCPAEnabled(string key = "IABUSPrivacy_String")
        {
            var ccpaString = GetCCPAString(key);

            // True when the native string is null or empty, or matches the one literal it is
            // compared with; any other value gives false.
            return string.IsNullOrEmpty(ccpaString) || ccpaString == "1YNN";
        }

        public string GetTitleText()
        {
            return GetStringTextFromData(TitleDataKey, TitleDefaultValue);
        }
    }
}
