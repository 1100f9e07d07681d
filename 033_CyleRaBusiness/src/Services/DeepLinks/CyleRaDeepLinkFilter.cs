/*
 * Builds the URI schemes and authorities accepted for deep links. Each configured scheme is
 * accepted as-is and with the application id appended. Authorities are returned only for a
 * supported scheme: each base authority, each with the id appended, and ".com" added to all of
 * those. An unsupported scheme gets an empty set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CyleRa.Mobile.Util.DeepLinks;
using CyleRa.Mobile.Util.UriQuery.Parser;
using CyleRa.Business.Services.DeepLinks.Util;
using CyleRa.Model;

namespace CyleRa.Business.Services.DeepLinks
{
    public class CyleRaDeepLinkFilter : IUriLinkFilter
    {
        public ISet<string> GetSupportedAuthorities(string scheme)
        {
            if (GetSupportedSchemes().Contains(scheme))
            {

                var strBrandSchemeTest = ConcatStringToArray(DeepLinkConstants.Authorities, CyleraConfigConstant.ApplicationId.ToString());
                var authorities = ConcatStringToArray(strBrandSchemeTest, ".com");
                return new HashSet<string>(authorities);
            }
            return new HashSet<string>();
        }

        public ISet<string> GetSupportedSchemes()
        {
            return new HashSet<string>(ConcatStringToArray(DeepLinkConstants.Schemes, CyleraConfigConstant.ApplicationId.ToString()));
        }

        /// <summary>
        /// Keeps the originals and then adds suffixed copies: {"a","b"} with "7" gives
        /// {"a","b","a7","b7"}.
        /// </summary>
        private string[] ConcatStringToArray(string[] strings, string str)
        {
            var suffixed = strings.Select(s => s + str).ToArray();
            return strings.Concat(suffixed).ToArray();
        }
    }
}
