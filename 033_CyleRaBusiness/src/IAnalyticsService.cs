/*
 * Declares reporting an analytics event plus an OnReport event subscribers can observe.
 */
using System;
using CyleRa.Business.Events;

namespace CyleRa.Business
{
    public interface IAnalyticsService
    {
        event EventHandler<AnalyticsEvent> OnReport;
        void ReportEvent(AnalyticsEvent analyticsEvent);
    }
}
