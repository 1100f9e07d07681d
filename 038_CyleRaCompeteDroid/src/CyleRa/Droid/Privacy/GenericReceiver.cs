/*
 * Holds a ShowBanner flag that PrivacyService sets after setup; the first broadcast received while
 * it is true clears it, and nothing else happens.
 */
using Android.Content;
using Android.Runtime;

namespace CyleRa.Droid.Privacy;

[BroadcastReceiverAttribute(Enabled = true, Exported = false)]
[Preserve(AllMembers = true)]
public class GenericReceiver : BroadcastReceiver
{
    public bool ShowBanner { get; set; }

    public override void OnReceive(Context context, Intent intent)
    {
        if (ShowBanner)
        {
            ShowBanner = false;
        }
    }
}
