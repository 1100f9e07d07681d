// Stand-in for Firebase Cloud Messaging (Xamarin.Firebase.Messaging): a received push message and
// its data.
using System.Collections.Generic;

namespace Firebase.Messaging
{
    public partial class RemoteMessage : Java.Lang.Object
    {
        public RemoteMessage (IDictionary<string, string> data)
        {
            Data = data;
        }

        public IDictionary<string, string> Data { get; }
    }
}
