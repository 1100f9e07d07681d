using Akavache;
using CyleRa.Business.Common;
using Cylera.Mobile.Services.Common.Providers;
using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Threading.Tasks;

namespace CyleRa.Business.Firestore
{
    public interface IFirestoreEventReporter
    {
        void ReportPmpClickEvent(string facilityId, string courseName);
        void ReportPmpImpressionEvent(string facilityId, string courseName);
        void ReportPmpPurchaseEvent(string facilityId, string courseName, int playerCount, Action onRecordedAction);
        Task ClearPmpLogsAsync();
        Task<PmpLogsBatch> GetPmpLogsAsync();
    }
}
