/*
 * Turns a membership overview URI into a VipLandingQuery. The lowercased path must begin with the
 * route followed by digits. VipProductQuery.TryParseProductIds then has to split those digits into
 * three product ids. Only after that are the query parameters built and read for the page URL,
 * page title and action title. Any other input gives null, and an exception is passed to
 * ParserDidFail.
 */
using System;
using System.Text.RegularExpressions;
using CyleRa.Mobile.Util.UriQuery.Parser;

namespace CyleRa.Business.Services.DeepLinks
{
    public class VipLandingQueryParser : UriStringParser<VipLandingQuery>
    {
        private const string PARAM_PAGE_TITLE = "pageTitle";
        private const string PARAM_CONTENT_URL = "contentUrl";
        private const string PARAM_PRIMARY_ACTION_TITLE = "primaryActionTitle";

        private static string DeepLinkRouteVipLandingRegex
        {
            get
            {
                // Anchored only at the start, so segments after the digits are allowed; the group
                // takes the whole run of digits that follows the route.
                return @"^/membership/overview/(?<vipProductIds>[0-9]+)";
            }
        }

        public override VipLandingQuery Parse(string uriString)
        {
            ResetQueryParams();

            try
            {
                Uri uri = new Uri(uriString);

                EnsureValidUri(uri);

                var path = uri?.AbsolutePath?.ToLower();
                var reservationRegex = new Regex(DeepLinkRouteVipLandingRegex);
                var reservationMatch = reservationRegex.Match(path);

                if (reservationMatch.Success)
                {
                    var productIdsParam = reservationMatch.Groups["vipProductIds"].Value;

                    // This fails unless the digits split into exactly three pieces, and the method
                    // then returns null.
                    if (VipProductQuery.TryParseProductIds(productIdsParam, out var productIds))
                    {
                        // Built only after the ids parse; when the route does not match, the
                        // parameter map stays as ResetQueryParams left it.
                        BuildQueryParams(uri);

                        var builder = new VipLandingQuery.Builder(uriString)
                            .SetProductTypeId(productIds.productTypeId)
                            .SetProductId(productIds.productId)
                            .SetProductPriceId(productIds.productPriceId)
                            .SetProductPageUrl(GetQueryParam(PARAM_CONTENT_URL, null))
                            .SetProductPageTitle(GetQueryParam(PARAM_PAGE_TITLE, null))
                            .SetPrimaryActionTitle(GetQueryParam(PARAM_PRIMARY_ACTION_TITLE, null));

                        return builder.Build();
                    }
                }
            }
            catch (Exception e)
            {
                ParserDidFail?.Invoke(e);
            }

            return null;
        }
    }
}
