/*
 * Sequence task executor for geofence QA. It passes false to its base constructor and reports task
 * exceptions to ExceptionService under this class's name.
 */
using CyleRa.Business.Common;
using CyleRa.Business.Features;
using CyleRa.Business.Service;

namespace CyleRa.Business.Services.Geofence.Qa
{
    public class GeofenceTaskExecutor : SequenceTaskExecutor
    {
        protected override void LogException(System.Exception ex)
        {
            ExceptionService.LogException(ex, nameof(GeofenceTaskExecutor), nameof(LogException));
        }

        public GeofenceTaskExecutor() : base(false)
        {
        }
    }
}
