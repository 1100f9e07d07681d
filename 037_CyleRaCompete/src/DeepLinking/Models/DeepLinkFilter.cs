/*
 * Whitelists deep link URIs: the schemes come from Constants.Schemes, and the
 * Constants.Authorities set is returned only for a listed scheme, otherwise an empty set.
 */
using System.Collections.Generic;
using CyleRa.Compete.DeepLinking.Util;
using CyleRa.Mobile.Util.UriQuery.Parser;

namespace CyleRa.Compete.DeepLinking.Models
{
    public class DeepLinkFilter : IUriLinkFilter
    {
        public ISet<string> GetSupportedAuthorities(string scheme)
        {
            // Each call copies the constants into fresh sets, so callers may change them without
            // affecting later calls.
            if (this.GetSupportedSchemes().Contains(scheme))
            {
                return new HashSet<string>(Constants.Authorities);
            }
            return new HashSet<string>();
        }

        public ISet<string> GetSupportedSchemes()
        {
            return new HashSet<string>(Constants.Schemes);
        }
    }
}
