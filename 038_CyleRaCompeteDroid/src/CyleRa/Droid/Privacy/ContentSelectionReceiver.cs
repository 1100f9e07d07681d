/*
 * Passes the integer "OTT_EVENT_STATUS" extra of each received broadcast to
 * PrivacyService.DispatchContentSelectionConsent, which raises
 * ContentSelectionConsentDidChangeEvent.
 */
using System;
using Android.Content;
using CyleRa.Compete.Util;

namespace CyleRa.Droid.Privacy;

public class ContentSelectionReceiver : BroadcastReceiver
{
    private PrivacyService _service;

    public ContentSelectionReceiver(PrivacyService service)
    {
        _service = service;
    }

    public override void OnReceive(Context context, Intent intent)
    {
        try
        {
            if (intent is not null)
            {
                // Without the extra the status is -1; a null intent dispatches nothing, and
                // exceptions go to ReportingUtil.
                var status = intent.GetIntExtra("OTT_EVENT_STATUS", -1);
                _service.DispatchContentSelectionConsent(status);
            }
        }
        catch (Exception ex)
        {
            ReportingUtil.ReportException(ex);
        }
    }
}
