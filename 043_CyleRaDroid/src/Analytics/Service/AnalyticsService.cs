/*
 * Supplies the concrete settings for the Google Tag Manager base class. Initialize starts the
 * background container load with a fixed container id, default container resource and Analytics
 * property id, with verbose logging off. Push failures go to the exception log, and the container
 * load outcome goes to the debug log.
 */
using Android.Content;
using CyleRa.Business.Service;
using System;

namespace CyleRa.Droid.Analytics.Service
{
    public class AnalyticsService : GoogleTagAnalyticsService
    {
        private const int GOOGLE_TAG_MANAGER_DEFAULT_CONTAINER_RES_ID = 2131296276;


        public override void Initialize(Context context)
        {
            var tagManagerContainer = "GTM-XXXXXXX";
            var isVerboseLoggingEnabled = false;

            InitializeTagManagerInBackground
            (
                context, 
                tagManagerContainer,
                GOOGLE_TAG_MANAGER_DEFAULT_CONTAINER_RES_ID,
                "UA-00000000-0",
                 isVerboseLoggingEnabled
            );
        }

        protected override void OnTrackEventException(Exception ex)
        {
            ExceptionService.LogException(ex);
        }

        protected override void OnContainerHolder(Android.Gms.Tagmanager.IContainerHolder holder)
        {
            // Only logs the outcome; the base class handling of a failed status is not invoked by
            // this override.
            var sucess = holder.Status.IsSuccess ? "Google tag manager is ready" : "Google tag manager was unsuccessful";
            LoggerService.Debug(sucess);
        }
    }
}
