// Stand-in for the Salesforce Marketing Cloud SDK's SFMCSdk.requestSdk and Identity.setProfileId.
// The SDK's Java code is absent, so it never becomes ready: a request is kept and never answered.
using Android.Runtime;

namespace Com.Salesforce.Marketingcloud.Sfmcsdk
{
    public partial class SFMCSdk
    {
        /// <summary>Asks for the SDK; the listener's ready callback runs once it is up, which never happens here.</summary>
        public static void RequestSdk (IJavaObject readyListener)
        {
        }

        public virtual global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Identity.Identity Identity { get; } = new global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Identity.Identity ();
    }
}

namespace Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Identity
{
    public partial class Identity
    {
        public virtual void SetProfileId (string profileId)
        {
        }
    }
}
