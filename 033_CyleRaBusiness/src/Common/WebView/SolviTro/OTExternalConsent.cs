/*
 * Gathers stored consent values into a JSON object and wraps it in a script that defines
 * OtExternalConsent in a web page. Initialize fills the serialized fields from Preferences and
 * from the SolviTro SDK's saved consent values, and must run before GetJSConsentForWebview, or the
 * fields serialize as null. Both methods catch every exception; a failure in Initialize leaves the
 * fields as they were.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Xamarin.Essentials;

namespace CyleRa.Business.Common.WebView.SolviTro
{
    /// <summary>
    /// Snapshot of stored SolviTro consent. JsonProperty makes the private fields serialize under
    /// their own names, and the result is injected into pages as OtExternalConsent.
    /// </summary>
    public class OTExternalConsent
    {
        public OTExternalConsent()
        {
        }

        [Newtonsoft.Json.JsonProperty]
        string USPrivacy;

        [Newtonsoft.Json.JsonProperty]
        string addtlString;

        [Newtonsoft.Json.JsonProperty]
        string consentedDate;

        [Newtonsoft.Json.JsonProperty]
        string groups;

        [Newtonsoft.Json.JsonProperty]
        string tcString;

        public virtual void Initialize()
        {
            try
            {
                // With no stored value the current UTC ticks are used, so consentedDate defaults
                // to now.
                var c_timestampStr = Preferences.Get("SolviTro_lastConsentDate", DateTime.UtcNow.Ticks.ToString());

                if (!string.IsNullOrWhiteSpace(c_timestampStr))
                {
                    // A numeric value is formatted as a date; any other stored string is kept
                    // unchanged.
                    if (long.TryParse(c_timestampStr, out var ticks))
                    {
                        var dateTime = new DateTime(ticks);
                        // The DateTime has an unspecified Kind, so "zz" gives the local offset
                        // hours and "00" follows as literal text; an offset of +2 gives "+0200".
                        c_timestampStr = dateTime.ToString("ddd, d MMM yyyy HH:mm:ss zz00");
                    }
                }

                string groupsJs = string.Empty;
                var consentValuesStr = global::SolviTro.CMPSDK.sharedInstance.getAllSavedConsentValuesFromDisk().ToString();
                if (!string.IsNullOrWhiteSpace(consentValuesStr))
                {
                    // A string that is not a JSON object of strings throws here, and the catch
                    // then skips every field assignment below.
                    var consentValues = JsonConvert.DeserializeObject<Dictionary<string, string>>(consentValuesStr);
                    foreach (var consentValue in consentValues)
                    {
                        if (!string.IsNullOrWhiteSpace(consentValue.Key))
                        {
                            // Each key loses its "SolviTro_" prefix and becomes "key:value,". For
                            // example, "SolviTro_A" with "1" gives "A:1,", and the trailing comma
                            // is kept.
                            var group = consentValue.Key.Replace("SolviTro_", string.Empty);
                            group = group + ":" + consentValue.Value + ",";
                            groupsJs += group;
                        }
                    }
                }

                // Missing keys give empty strings.
                USPrivacy = Xamarin.Essentials.Preferences.Get("IABUSPrivacy_String", string.Empty);
                tcString = Xamarin.Essentials.Preferences.Get("IABTCF_TCString", string.Empty);
                addtlString = string.Empty;
                consentedDate = c_timestampStr;
                groups = groupsJs;
            }
            catch (Exception)
            {
            }

        }

        public string GetJSConsentForWebview()
        {
            try
            {
                var serialized = JsonConvert.SerializeObject(this);
                // Doubled braces are literal braces in the interpolated string. The eval runs
                // inside try/catch, so a script error leaves OtExternalConsent undefined instead
                // of stopping the page's script.
                return $"try{{eval('var OtExternalConsent ={serialized};');}}catch(e){{}}";
            }
            catch (Exception)
            {
            }

            // Reached only when serialization throws.
            return string.Empty;
        }
    }
}
