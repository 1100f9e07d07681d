// Stand-in for the Marketing Cloud SDK's identity component (com.salesforce.marketingcloud.sfmcsdk
// .components.identity.Identity) for the course app's notification preferences (043): the SDK's
// identity keeps the profile attributes set on it for the run.
using System.Collections.Generic;

namespace Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Identity
{
    public partial class Identity
    {
        readonly Dictionary<string, string> attributes = new Dictionary<string, string> ();

        public Identity ()
        {
        }

        /// <summary>The profile attributes set so far.</summary>
        public IReadOnlyDictionary<string, string> ProfileAttributes => attributes;

        public void SetProfileAttribute (string key, string value)
        {
            attributes [key] = value;
        }
    }
}
