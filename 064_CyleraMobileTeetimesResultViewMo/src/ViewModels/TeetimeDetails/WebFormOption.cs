/*
 * Describes how an embedded web form behaves: its URL, a per-navigation check on whether a URL may
 * load, and error and busy hooks. Those hooks forward to internal delegates that only this
 * assembly can set. The callback variant blocks any URL containing its keyword and runs its
 * callback instead. The private-course variant builds its URL from a base plus encoded query
 * fields. The error variant supplies a fixed fallback HTML page.
 */
using System;
using System.Net;

namespace Cylera.Mobile.TeetimesResult.ViewModels.ViewModels.TeetimeDetails
{
    public abstract class WebFormOption
    {
        public virtual string Url { get; internal set; }

        internal Action<Exception> OnErrorAction { get; set; }

        internal Action<bool> IsBusyAction { get; set; }

        /// <summary>
        /// By default every navigation is allowed.
        /// </summary>
        public virtual bool ShouldAllowUrlLoading(string url) => true;

        public virtual void OnError(Exception exception)
        {
            // Does nothing when no delegate has been assigned.
            OnErrorAction?.Invoke(exception);
        }

        public virtual void IsBusy(bool busy)
        {
            IsBusyAction?.Invoke(busy);
        }
    }

    /// <summary>
    /// This option trigger callback action if the url to be load consist of action url keyword. Skip navigating to the url
    /// </summary>
    public class CallbackActionWebFormOption : WebFormOption
    {
        public string ActionUrlKeyWord { get; set; }

        internal Action CallbackAction { get; set; }

        public override bool ShouldAllowUrlLoading(string url)
        {
            // A null URL is treated as empty. The URL is lower-cased but the keyword is not, and
            // Contains is case-sensitive, so only a lower-case keyword can match.
            string actualUrlLower = url?.Trim()?.ToLower() ?? string.Empty;
            bool shouldLoad = !actualUrlLower.Contains(ActionUrlKeyWord);
            if (!shouldLoad)
            {
                // The callback runs synchronously inside the navigation check, before the denial
                // is returned.
                CallbackAction?.Invoke();
            }

            return shouldLoad;
        }
    }

    public class PrivateCourseThanksWebFormOption : CallbackActionWebFormOption
    {
    }

    public class PrivateCourseErrorWebFormOption : WebFormOption
    {

        public virtual string Html
        {
            get
            {
                // Static page loaded in place of the form after a failure; its text tells the user
                // to pull to retry.
                return @"<!doctype html> <html> <head> <meta charset=""UTF-8""> <meta name=""viewport"" content=""width=device-width, initial-scale=1.0""> <style>body{text-align: center; font-family: ""Cabin"",sans-serif; color: #666;}.margin-top{margin-top: 35px;}p{font-size: 14px; color: #666; font-weight: normal;}div{float:none; margin-top: 25px; margin-bottom: 25px; position: relative; padding-left: .9375rem; padding-right: .9375rem;}</style> </head> <body> <div><p>Unknown Error. Please pull for retry</p></div></body></html>";
            }
        }
    }

    public class PrivateCourseWebFormOption : CallbackActionWebFormOption
    {
        /// <summary>
        /// The query string is built in Url first and the base URL is prefixed last. Url starts
        /// from whatever value it already holds; on a fresh instance it is null, which concatenates
        /// as empty.
        /// </summary>
        public virtual void Initialize(string url, string facilityId, string fullName = null, string email = null, string phoneNumber = null, string zipCode = null)
        {
            (string queryParam, string value)[] queryParams = new(string queryParam, string value)[]
            {
                (queryParam : "?MPLTT_Lead__c.GolfFacilityId__c={0}",value : facilityId),
                (queryParam : "&MPLTT_Lead__c.GolfFacilityId2__c={0}",value : facilityId),
                (queryParam: "&Opportunity.Your_name__c={0}",value: fullName),
                (queryParam: "&Opportunity.Email_Address_del__c={0}",value: email),
                (queryParam: "&Opportunity.Phone_Number__c={0}", value: phoneNumber),
                (queryParam: "&Opportunity.Zip_Postal_Code__c={0}", value: zipCode),
                (queryParam: "&Opportunity.Available_Weekends_and_Holidays__c={0}", value: "Yes")
            };

            // Each pair becomes one query fragment, and blank or null values are skipped. With
            // facilityId "12" and no contact details, the result is
            // "?MPLTT_Lead__c.GolfFacilityId__c=12&MPLTT_Lead__c.GolfFacilityId2__c=12&Opportunity.Available_Weekends_and_Holidays__c=Yes".
            for (int i = 0; i < queryParams.Length; i++)
            {
                (string queryParam, string value) = queryParams[i];
                // Only the value is URL-encoded; the field names and separators in the templates
                // are inserted as written.
                Url += string.IsNullOrWhiteSpace(value) ? string.Empty :
                        string.Format(queryParam, WebUtility.UrlEncode(value));
            }

            Url = url + Url;
        }
    }
}
