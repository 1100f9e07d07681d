using System;
using System.Threading;
using System.Threading.Tasks;
using CyleRa.Business.Services.AppConfig;
using SolreZo.AppConfig;

namespace CyleRa.Business.Services.QuasaVexOverlay.Service
{
    /// <summary>
    /// DateTime.MinValue means the overlay has never been shown.
    /// </summary>
    public class PresentationData
    {
        public DateTime DatePresented { get; set; }
    }

    /// <summary>
    /// At most one presentation is pending at a time; a non-null cancellationTokenSource marks one
    /// in progress.
    /// </summary>
    public class QuasaVexOverlayPresenterService : IQuasaVexOverlayPresenterService
    {
        private const string PresentationDataCacheKey = "QuasaVexOverlayPresenterService.PresentationData";
        
        protected readonly Cylera.Mobile.Services.Common.Providers.ISecureCacheProvider cacheProvider;
        protected CancellationTokenSource cancellationTokenSource;

        public Action QuasaVexOverlayPresentHandler { get; set; }
        public Action<Exception> QuasaVexOverlayErrorHandler { get; set; }

        public QuasaVexOverlayPresenterService(Cylera.Mobile.Services.Common.Providers.ISecureCacheProvider cacheProvider)
        {
            this.cacheProvider = cacheProvider ?? throw new ArgumentNullException(nameof(cacheProvider));
        }

        /// <summary>
        /// To be called on start-up to decide if the overlay should be shown, but won't show it right away
        /// Will check presentation data (to see when it was last prsented, and use the "delay" config
        /// to see when to present again)
        /// </summary>
        public void PresentOverlayIfNeeded()
        {
            var quasaVexConfig = AppConfigService.Configs.QuasaVexOverlay;
            // Disabled config, or a presentation already pending, makes this call do nothing.
            if (!quasaVexConfig.IsOverlayEnabled || cancellationTokenSource != null)
                return;
            
            // Created before Task.Run, so a second call or a cancel made before the task starts
            // already sees it.
            cancellationTokenSource = new CancellationTokenSource();

            Task.Run(async () =>
            {
                try
                {
                    // Get the presentation data
                    var presentationData = await GetPresentationData();

                    // With no cached data, DatePresented is DateTime.MinValue, so the hour count
                    // is huge and the overlay is due on first run.
                    var lastPresentedUnixTimestamp = GetUnixTimestamp(presentationData.DatePresented);
                    var currentUnixTimestamp = GetUnixTimestamp(DateTime.Now);

                    // Check the time diff
                    var hoursSincePresented = SecondsToHours(currentUnixTimestamp - lastPresentedUnixTimestamp);
                    // Example: with a delay of 24 and a last showing 86340 s ago, 86340 / 3600 =
                    // 23 hours, so nothing is scheduled.
                    if (hoursSincePresented < quasaVexConfig.OverlayDelaysHours)
                        return;

                    // Schedule a presentation, which will have a countdown
                    // and update the presentation data
                    await SchedulePresentOverlay(quasaVexConfig.OverlayCountdownSeconds, cancellationTokenSource.Token);
                }
                catch (OperationCanceledException) { }
                catch (Exception e) { QuasaVexOverlayErrorHandler?.Invoke(e); }
                finally { cancellationTokenSource = null; }
                
            });
        }

        /// <summary>
        /// To be called when we know we want to present right away
        /// </summary>
        public void PresentOverlay()
        {
            var quasaVexConfig = AppConfigService.Configs.QuasaVexOverlay;
            // Unlike PresentOverlayIfNeeded, this call ignores IsOverlayEnabled.
            if (cancellationTokenSource != null)
                return;

            cancellationTokenSource = new CancellationTokenSource();

            Task.Run(async () =>
            {
                try
                {
                    cancellationTokenSource = new CancellationTokenSource();
                    // false leaves the last-shown time unchanged, so showing on demand does not
                    // restart the delay.
                    await SchedulePresentOverlay(quasaVexConfig.OverlayCountdownSeconds, cancellationTokenSource.Token, false);
                }
                catch (OperationCanceledException) { }
                catch (Exception e) { QuasaVexOverlayErrorHandler?.Invoke(e); }
                finally { cancellationTokenSource = null; }
            });
        }

        /// <summary>
        /// Resets the overlay presentation data (the time it was last presented)
        /// </summary>
        public void ResetOverlayPresentation()
        {
            Task.Run(async () =>
            {
                try
                {
                    // With the entry removed, the next PresentOverlayIfNeeded reads
                    // DateTime.MinValue and treats the overlay as due.
                    await cacheProvider.InvalidateObjectAsync<PresentationData>(PresentationDataCacheKey);
                }
                catch (Exception e) { QuasaVexOverlayErrorHandler?.Invoke(e); }
            });
        }

        public void CancelOverlayPresentation()
        {
            // The delay does not take the token, so a cancel takes effect only when the countdown
            // ends.
            if (cancellationTokenSource != null)
                cancellationTokenSource.Cancel();
        }

        /// <summary>
        /// Presents the overlay after a specified delay and will check for cancellation token
        /// and update the presentation data
        /// </summary>
        /// <param name="delayInSeconds"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        protected virtual async Task SchedulePresentOverlay(int delayInSeconds, CancellationToken cancellationToken, bool updatePresentationData = true)
        {
            // The product is an int of milliseconds: 5 s gives 5000 ms. delayInSeconds must not
            // exceed 2147483.
            await Task.Delay(delayInSeconds * 1000);
            cancellationToken.ThrowIfCancellationRequested();
            await Present(updatePresentationData);
        }

        /// <summary>
        /// Actually triggers the event that should present the overlay
        /// and also updates the presentation data
        /// </summary>
        /// <returns></returns>
        protected virtual async Task Present(bool updatePresentationData = true)
        {
            // The time is saved before the handler runs, so a throwing handler still counts as a
            // showing.
            if (updatePresentationData)
                await SetPresentationData();

            // The handler runs on the thread-pool thread of the scheduling task, not the UI
            // thread.
            QuasaVexOverlayPresentHandler?.Invoke();

            // Track the impression.
            CyleRa.Business.Util.QuasaVexSponsorAnalyticsUtil.OnSponsorImpression();
        }

        /// <summary>
        /// Gets the cached presentation data. If not cached, default DateTime.MinValue (never presented)
        /// </summary>
        /// <returns></returns>
        protected virtual async Task<PresentationData> GetPresentationData()
        {
            var presentationData = await cacheProvider.GetObjectAsync<PresentationData>(PresentationDataCacheKey);

            if (presentationData == null)
                presentationData = new PresentationData { DatePresented = DateTime.MinValue };

            return presentationData;
        }

        /// <summary>
        /// Sets the cached presentation data
        /// </summary>
        /// <returns></returns>
        protected virtual async Task SetPresentationData()
        {
            var presentationData = new PresentationData
            {
                DatePresented = DateTime.Now
            };

            await cacheProvider.InsertObjectAsync(PresentationDataCacheKey, presentationData);
        }

        // NOTE: Doesn't verify that time zones are the same
        private long GetUnixTimestamp(DateTime dateTime)
        {
            // Uses the DateTime as given and ignores Kind. Example: 1970-01-02 00:00 gives 86400.
            return (long)(dateTime - new DateTime(1970, 1, 1)).TotalSeconds;
        }

        private long SecondsToHours(long seconds)
        {
            // Integer division truncates: 7199 seconds gives 1 hour.
            return seconds / (60 * 60);
        }
    }
}
