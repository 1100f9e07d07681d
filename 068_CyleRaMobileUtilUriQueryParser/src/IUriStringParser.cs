/*
 * Contract for turning a URI string into a typed result, with a callback that receives any
 * failure.
 */
namespace CyleRa.Mobile.Util.UriQuery.Parser
{
    using System;

    public interface IUriStringParser<T>
    {
        T Parse(string uriString);

        Action<Exception> ParserDidFail { get; set; }
    }
}
