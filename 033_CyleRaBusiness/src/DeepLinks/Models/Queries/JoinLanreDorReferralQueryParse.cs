/*
 * Turns a deep-link string into a JoinLanreDorReferralQuery by reading its last two
 * slash-separated segments as the referrer's name and the referral code. The name also goes to
 * ReferralLandingPageConfigsParse, which builds a VipLandingQuery from the VipUrls configuration
 * values. Any failed check returns null instead of a query.
 */
using System;
using CyleRa.Business.Services.AppConfig;
using CyleRa.Business.Services.DeepLinks;
using CyleRa.Mobile.Util.UriQuery.Parser;
using SolreZo.AppConfig;

namespace CyleRa.Business.DeepLinks.Models.Queries
{
    public class JoinLanreDorReferralQueryParse : UriStringParser<JoinLanreDorReferralQuery>
    {
        private static CyleRaConfig Configs => AppConfigService.Configs;

        public override JoinLanreDorReferralQuery Parse(string uriString)
        {
            string referralCode;
            string referredByName;

            //parse out the name & the code from the url
            try
            {
                string[] parts = uriString.Split('/');

                if (parts.Length < 3)
                {
                    return null;
                }

                referralCode = parts[parts.Length - 1];

                // A space goes before the last character of the name segment, so "AbcD" becomes
                // "Abc D". An empty segment makes Insert get index -1, which throws
                // ArgumentOutOfRangeException and ends in the catch below.
                referredByName = parts[parts.Length - 2].Insert(parts[parts.Length - 2].Length - 1, " ");
            }
            catch (Exception e) when (e is IndexOutOfRangeException || e is ArgumentOutOfRangeException)
            {
                Console.WriteLine("Exception in JoinLanreDorReferralQueryParser \n\turiString=" + uriString + " \n\tExceptionMessage=" + e.Message );
                return null;
            }

            // A name that reached this point is at least two characters long after the insertion,
            // so only the code check can fail here.
            if (referralCode.Length > 1 && referredByName.Length > 1)
            {
                //now spin up our output DeepLink instance
                string referredByParam = "Referred by: " + referredByName;

                // The landing query may come back null; the referral query is still built with it.
                VipLandingQuery referralVipLandingPageQuery = ReferralLandingPageConfigsParse(referredByName);

                return new JoinLanreDorReferralQuery(uriString, referredByParam, referralCode, referralVipLandingPageQuery);
            }

            return null;
        }

        public virtual VipLandingQuery ReferralLandingPageConfigsParse(string referredByName)
        {
            try
            {
                string pidString = Configs.VipUrls.GpReferralProductIds;
                string pageUrl = Configs.VipUrls.GpReferralLandingPageUrl;
                // Every case-sensitive occurrence of "name" in the configured title is replaced
                // with the spaced referrer name.
                string pageTitle = Configs.VipUrls.GpReferralLandingPageTitle.Replace("name", referredByName);
                string primaryActionTitle = Configs.VipUrls.GpReferralLandingPageActionButtonTitle;

                bool valueParsed = VipProductQuery.TryParseProductIds(pidString,
                    out (int ptypeid, int pid, int ppriceid) productids);

                if (valueParsed)
                {

                    VipLandingQuery.Builder builder = new VipLandingQuery.Builder();
                    builder.SetProductTypeId(productids.ptypeid)
                        .SetProductId(productids.pid)
                        .SetProductPriceId(productids.ppriceid)
                        .SetProductPageUrl(pageUrl)
                        .SetProductPageTitle(pageTitle)
                        .SetPrimaryActionTitle(primaryActionTitle);

                    return builder.Build();
                }
            }
            catch (Exception e)
            {
                // aw no, can't parse query string because it is not set
                // stop the click right here.
                this.ParserDidFail?.Invoke(e);
            }

            // Reached when the product ids fail to parse or any step above throws; when something
            // throws, ParserDidFail subscribers are told first.
            return null;
        }
    }
}
