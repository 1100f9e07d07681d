using CyleRa.Mobile.Util.UriQuery.Model;

namespace CyleRa.Compete.DeepLinking.Models
{
    /// <summary>
    /// Encapsulates the type of link and the parsed URI query
    /// </summary>
    
    public class DeepLink
    {
        /// <summary>
        /// The <see cref="DeepLinkType"/> for the originating URI link string
        /// </summary>
        public DeepLinkType Type { get; set; }

        /// <summary>
        /// The parsed URI query for the originating URI link string
        /// </summary>
        public UriQuery Query { get; set; }
    }
}
