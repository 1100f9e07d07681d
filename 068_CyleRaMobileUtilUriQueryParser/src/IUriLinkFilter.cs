/*
 * Declares the scheme set and per-scheme authority sets that a parser checks a URI against.
 */
namespace CyleRa.Mobile.Util.UriQuery.Parser
{
    using System.Collections.Generic;

    public interface IUriLinkFilter
    {
        ISet<string> GetSupportedSchemes();

        ISet<string> GetSupportedAuthorities(string scheme);
    }
}
