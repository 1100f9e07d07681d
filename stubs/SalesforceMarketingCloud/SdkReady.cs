// Stand-in for the Salesforce Marketing Cloud SDK's SFMCSdk.requestSdk (the identity is in Identity043h.cs).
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
    }
}
