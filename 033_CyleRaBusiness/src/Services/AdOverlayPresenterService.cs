/*
 * Decides whether and which ad overlay to show, waits a configured countdown, then raises
 * AdOverlayPresentHandler and records in a secure cache when and which overlay was shown.
 * PresentOverlayIfNeeded runs on a thread-pool task. It reads the cached PresentationData, checks
 * the configured delay, keeps enabled overlays that pass a geo check, and picks one by single
 * match, random choice or rotation past the last one seen. SchedulePresentOverlay then waits and
 * calls Present, which saves the new PresentationData before firing the handler and analytics. The
 * cancellationTokenSource field doubles as a busy flag shared by PresentOverlayIfNeededAsync,
 * PresentOverlay and CancelOverlayPresentation.
 */
using CyleRa.Business.Services.AppConfig;
using Cylera.Mobile.Services.Common.Providers;
using Cylera.Mobile.TeetimesResult.Providers;
using SolreZo.AppConfig;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace CyleRa.Business.Services
{
    public class AdOverlayPresenterService : IAdOverlayPresenterService
    {
        /// <summary>
        /// Evaluates to "AdOverlayPresenterService.PresentationData", the single cache entry read
        /// by GetPresentationData, written by SetPresentationData and cleared by
        /// ResetOverlayPresentation.
        /// </summary>
        const string PresentationDataCacheKey = nameof(AdOverlayPresenterService) + "." + nameof(PresentationData);
        protected readonly ISecureCacheProvider cacheProvider;
        /// <summary>
        /// Non-null while a presentation is pending; both entry points return early when it is set,
        /// and it is set back to null when their task ends.
        /// </summary>
        protected CancellationTokenSource cancellationTokenSource;
        public Action AdOverlayPresentHandler { get; set; }
        public Action<Exception> AdOverlayErrorHandler { get; set; }
        /// <summary>
        /// Id of the overlay picked in the current run; SetPresentationData saves it as
        /// LastOverlayShown so the next rotation can skip it.
        /// </summary>
        protected string lastShowOverlay;

        protected CrossGeolocatorProvider GeolocatorProvider
        {
            // Resolved on every access; if the registered provider is not a
            // CrossGeolocatorProvider this is null, and the catch in CheckIfGeoAllowedAsync turns
            // the resulting exception into false.
            get => Locator.Get<IGeolocatorProvider>() as CrossGeolocatorProvider;
        }

        public AdOverlayPresenterService(ISecureCacheProvider cacheProvider)
        {
            this.cacheProvider = cacheProvider ?? throw new ArgumentNullException(nameof(cacheProvider));
        }

        /// <summary>
        /// Presents the overlay if needed considering the current presentation data.
        /// </summary>
        public virtual void PresentOverlayIfNeeded() => Task.Run(PresentOverlayIfNeededAsync);

        protected virtual async Task PresentOverlayIfNeededAsync()
        {
            var adOverlayConfig = AppConfigService.Configs.AdOverlay;

            // Returns when the feature is off, or when another presentation still owns
            // cancellationTokenSource.
            if (!adOverlayConfig.IsEnabled || cancellationTokenSource != null)
                return;

            try
            {
                // Set before the first await so a call arriving during the cache read already sees
                // a run in progress.
                cancellationTokenSource = new CancellationTokenSource();
                var presentationData = await GetPresentationData();
                var hasDelayTimePassed = HasDelayTimePassed(adOverlayConfig, presentationData);

                if (hasDelayTimePassed)
                {
                    var overlayItem = await GetOverlayItemAsync(adOverlayConfig, presentationData);

                    if (overlayItem != null)
                    {
                        // Url and id are stored before the countdown; the id is what
                        // SetPresentationData will persist once the overlay is presented.
                        AdOverlayResource.Url = overlayItem?.Url;
                        lastShowOverlay = overlayItem?.Id;

                        // Uses the default updatePresentationData of true, so this path updates
                        // the delay timer and the rotation state.
                        await SchedulePresentOverlay(overlayItem, adOverlayConfig.CountdownInSeconds, cancellationTokenSource.Token);
                    }
                }
            }
            catch (OperationCanceledException) { }
            catch (Exception ex)
            {
                // Cancellation is swallowed by the catch above; every other failure, including
                // cache and geo errors, reaches this handler.
                AdOverlayErrorHandler?.Invoke(ex);
            }

            // Reached on every path: presented, nothing to show, delay not passed, cancelled or
            // failed. This lets the next call start a new run.
            cancellationTokenSource = null;
        }

        protected virtual bool HasDelayTimePassed(AdOverlayConfig adOverlayConfig, PresentationData presentationData)
        {
            // With no cached data DatePresented is DateTime.MinValue, which gives a huge negative
            // timestamp, so the delay always counts as passed on the first run.
            var lastPresented = GetUnixTimestamp(presentationData.DatePresented);
            var currentDateTime = GetUnixTimestamp(DateTime.Now);
            // SecondsToHours truncates, so an overlay shown 3 hours 59 minutes ago counts as 3
            // hours and fails a 4-hour delay.
            var hours = SecondsToHours(currentDateTime - lastPresented);
            // A zero, negative or missing DelaysInHours falls back to 1 hour.
            var delayInHours = adOverlayConfig?.DelaysInHours > 0 ? adOverlayConfig.DelaysInHours : 1;

            return hours >= delayInHours;
        }

        /// <summary>
        /// Gets the overlay item that will be presented considering the enabling status and geo filtering.
        /// </summary>
        protected virtual async Task<AdOverlay> GetOverlayItemAsync(AdOverlayConfig overlayConfigs, PresentationData presentationData)
        {
            var enabledAds = overlayConfigs?.Items?.Where(o => o.IsEnabled).ToList();
            var geoFilteredAds = await GetListWithLocationAllowedOverlaysAsync(enabledAds) ?? new List<AdOverlay>();

            // A single surviving overlay is returned even if it was the last one shown; rotation
            // only applies when two or more pass.
            if (geoFilteredAds?.Count == 1)
                return geoFilteredAds?.FirstOrDefault();

            if (geoFilteredAds?.Count > 1)
            {
                // Removes the last-shown overlay from the list and returns its old index, which
                // now points at the overlay that followed it. With [A,B,C] and B last shown, the
                // list becomes [A,C] and index 1 gives C. If C was last shown, index 2 is out of
                // range for [A,B], so A is picked and the rotation wraps. If nothing matches, the
                // index is 0 and A is picked.
                var lastIndex = RemovePreviouslySeenOverlay(presentationData, geoFilteredAds);

                // The random pick draws from the list with the last-shown overlay already removed,
                // so with two or more candidates the same overlay is not picked twice in a row.
                if (overlayConfigs.IsRandom)
                {
                    var random = new System.Random();
                    return geoFilteredAds?[random.Next(geoFilteredAds?.Count ?? 0)];
                }

                return (lastIndex < geoFilteredAds?.Count) ? geoFilteredAds?[lastIndex] : geoFilteredAds?.FirstOrDefault();
            }

            return null;
        }

        protected virtual async Task<List<AdOverlay>> GetListWithLocationAllowedOverlaysAsync(List<AdOverlay> enabledAds)
        {
            // The geo checks run concurrently; Task.WhenAll returns their results in input order,
            // so contentCount maps each result back to its overlay.
            var task = enabledAds?.Select(CheckIfGeoAllowedAsync);
            var geoResults = await Task.WhenAll(task);
            var filteredResults = new List<AdOverlay>();
            var contentCount = 0;

            foreach (var content in geoResults)
            {
                if (content)
                {
                    filteredResults?.Add(enabledAds?[contentCount]);
                }
                contentCount++;
            }

            return filteredResults;
        }

        protected virtual Task<bool> CheckIfGeoAllowedAsync(AdOverlay arg)
        {
            try
            {
                // Only exceptions thrown before the task is returned are turned into false here; a
                // task that faults later makes Task.WhenAll in the caller throw.
                return GeolocatorProvider.CheckIfAllowedByGeoListAsync(arg?.Regions);
            }
            catch
            {
                return Task.FromResult(false);
            }
        }

        /// <summary>
        /// Mutates the list passed in, and the caller's index choice relies on that removal.
        /// </summary>
        protected virtual int RemovePreviouslySeenOverlay(PresentationData presentationData, List<AdOverlay> adOverlayList)
        {
            var dataExists = presentationData?.LastOverlayShown != null;
            var overlayExists = adOverlayList.Any(x => x.Id.Equals(presentationData?.LastOverlayShown));
            var lastIndex = 0;

            if (dataExists && overlayExists)
            {
                lastIndex = adOverlayList?.FindIndex(x => x.Id.Equals(presentationData?.LastOverlayShown)) ?? 0;
                adOverlayList?.RemoveAt(lastIndex);
            }

            return lastIndex;
        }

        /// <summary>
        /// Presents a given overlay after the countdown without writing PresentationData, so
        /// neither the delay timer nor the rotation changes.
        /// </summary>
        public virtual void PresentOverlay(AdOverlay overlayAd)
        {
            var adConfig = AppConfigService.Configs.AdOverlay;

            if (cancellationTokenSource != null)
                return;

            cancellationTokenSource = new CancellationTokenSource();

            Task.Run(async () =>
            {
                try
                {
                    cancellationTokenSource = new CancellationTokenSource();
                    await SchedulePresentOverlay(overlayAd, adConfig.CountdownInSeconds, cancellationTokenSource.Token, false);
                }
                catch (OperationCanceledException) { }
                catch (Exception ex)
                {
                    AdOverlayErrorHandler?.Invoke(ex);
                }

                cancellationTokenSource = null;
            });
        }

        /// <summary>
        /// Clearing the cache entry makes the next PresentOverlayIfNeeded treat the overlay as
        /// never shown: the delay passes and no overlay is skipped.
        /// </summary>
        public virtual void ResetOverlayPresentation()
        {
            Task.Run(async () =>
            {
                try
                {
                    await cacheProvider.InvalidateObjectAsync<PresentationData>(PresentationDataCacheKey);
                }
                catch (Exception ex)
                {
                    AdOverlayErrorHandler?.Invoke(ex);
                }
            });
        }

        public virtual void CancelOverlayPresentation()
        {
            // Cancellation is only observed after the countdown, at ThrowIfCancellationRequested;
            // the run then ends through the OperationCanceledException catch without presenting.
            if (cancellationTokenSource != null)
                cancellationTokenSource.Cancel();
        }

        protected virtual async Task SchedulePresentOverlay(AdOverlay overlayAd, int delayInSeconds,
            CancellationToken cancellationToken, bool updatePresentationData = true)
        {
            // The delay is not given the token, so a cancelled run still waits the full countdown.
            // For example, 5 seconds gives Task.Delay(5000).
            await Task.Delay(delayInSeconds * 1000);
            cancellationToken.ThrowIfCancellationRequested();

            await Present(overlayAd, updatePresentationData);
        }

        protected virtual async Task Present(AdOverlay overlayAd, bool updatePresentationData = true)
        {
            // Data is saved before the handler fires, so the recorded time and id already reflect
            // this presentation.
            if (updatePresentationData)
            {
                await SetPresentationData();
            }

            AdOverlayPresentHandler?.Invoke();
            AdOverlayAnalyticsUtil.OnAdOverlayImpression(overlayAd);
        }

        protected virtual async Task<PresentationData> GetPresentationData()
        {
            var presentationData =
                   await cacheProvider.GetObjectAsync<PresentationData>(PresentationDataCacheKey);

            // A missing entry becomes DateTime.MinValue with no last overlay, the same state
            // ResetOverlayPresentation produces.
            if (presentationData == null)
                presentationData = new PresentationData()
                {
                    DatePresented = DateTime.MinValue,
                    LastOverlayShown = null
                };

            return presentationData;
        }

        protected virtual async Task SetPresentationData()
        {
            var presentationData = new PresentationData()
            {
                DatePresented = DateTime.Now,
                LastOverlayShown = lastShowOverlay
            };

            await cacheProvider.InsertObjectAsync(PresentationDataCacheKey, presentationData);
        }

        /// <summary>
        /// Seconds since 1970-01-01 taken without time-zone conversion; callers only subtract two
        /// results, so the offset cancels out.
        /// </summary>
        private long GetUnixTimestamp(DateTime dateTime) => (long)(dateTime - new DateTime(1970, 1, 1)).TotalSeconds;
        private long SecondsToHours(long seconds) => seconds / 3600;
    }
}
