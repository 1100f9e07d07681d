/*
 * Forwards the integer "OTT_EVENT_STATUS" extra of each received broadcast to
 * PrivacyService.DispatchTargetedAdsConsent, which raises TargetedAdsConsentDidChangeEvent;
 * PrivacyService creates and registers this receiver.
 */
using System;
using Android.Content;
using Android.Runtime;
using CyleRa.Compete.Util;

namespace CyleRa.Droid.Privacy;

[Preserve(AllMembers = true)]
public class CcpaReceiver : BroadcastReceiver
{
    private PrivacyService _service;

    public CcpaReceiver(PrivacyService service)
    {
        _service = service;
    }

    public override void OnReceive(Context context, Intent intent)
    {
        try
        {
            if (intent is not null)
            {
                // A missing extra yields -1, and any exception is reported, never rethrown.
                var status = intent.GetIntExtra("OTT_EVENT_STATUS", -1);
                _service.DispatchTargetedAdsConsent(status);
            }
        }
        catch (Exception ex)
        {
            ReportingUtil.ReportException(ex);
        }
    }
}
