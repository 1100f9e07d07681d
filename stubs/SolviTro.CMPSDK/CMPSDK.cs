// Stand-in for the SolviTro consent SDK's CMPSDK (the native consent banner and preference centre,
// not served): keeps the consent given per category for the run, with no banner of its own.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace SolviTro
{
    public class CMPSDK
    {
        public static CMPSDK sharedInstance { get; } = new CMPSDK();

        readonly Dictionary<string, bool> saved = new Dictionary<string, bool>();
        readonly Dictionary<string, bool> pending = new Dictionary<string, bool>();

        public event EventHandler<SolviTroEventArgs> SolviTroEventsSubscription;

        /// <summary>
        /// The id the consent records are kept under for this device.
        /// </summary>
        public string dataSubjectID { get; private set; }

        /// <summary>
        /// The texts of the preference centre; the stand-in has none.
        /// </summary>
        public JObject dataForPreferenceCenter { get; private set; } = new JObject();

        public void initOTSDKData(Dictionary<string, string> parameters, Action<initOTSDKDataCallbackPayload> callback)
        {
            dataSubjectID = dataSubjectID ?? Guid.NewGuid().ToString();
            callback?.Invoke(new initOTSDKDataCallbackPayload
            {
                serverData = new JObject(),
                groupsDataForUIBinding = new JArray(),
                vendorList = new JObject(),
                shouldShowBanner = saved.Count == 0
            });
        }

        /// <summary>
        /// 1 when consent is given, 0 when refused, -1 when not asked yet.
        /// </summary>
        public int getConsentStatusForCategory(string category)
        {
            lock (saved)
            {
                return saved.TryGetValue(category ?? string.Empty, out var given) ? (given ? 1 : 0) : -1;
            }
        }

        /// <summary>
        /// Kept as a pending change until saveChanges, or at once when the flag is set.
        /// </summary>
        public void updateConsentValueForCategory(string category, bool given, bool saveNow)
        {
            lock (saved)
            {
                (saveNow ? saved : pending)[category] = given;
            }
        }

        public void saveChanges()
        {
            lock (saved)
            {
                foreach (var change in pending)
                {
                    saved[change.Key] = change.Value;
                }
                pending.Clear();
            }
            SolviTroEventsSubscription?.Invoke(this, new SolviTroEventArgs
            {
                eventName = SolviTroEvent.EventNamesEnum.prefCenter_saveChanges_onClick,
                eventPropertybag = new JObject()
            });
        }

        public void bannerClose()
        {
            lock (saved)
            {
                pending.Clear();
            }
        }

        public JArray getSavedConsentProfile()
        {
            lock (saved)
            {
                return new JArray(saved.Select(c => new JObject
                {
                    ["CustomGroupId"] = c.Key,
                    ["consent_status"] = c.Value ? "1" : "0"
                }));
            }
        }

        public JObject getAllSavedConsentValuesFromDisk()
        {
            lock (saved)
            {
                return new JObject(saved.Select(c => new JProperty("SolviTro_" + c.Key, c.Value ? "1" : "0")));
            }
        }
    }
}
