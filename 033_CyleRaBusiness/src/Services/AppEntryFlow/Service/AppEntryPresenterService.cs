/*
 * Decides whether to show the app intro by comparing a version stored in the secure cache with
 * AppEntryResource.CurrentVersion. The result is reported through one of three callbacks. Work
 * runs on a thread-pool task, so the callbacks run off the calling thread, and all exceptions are
 * routed to the error handler. Showing the intro automatically records the current version so it
 * is not shown again. Showing it on demand leaves the stored version as it is.
 */
using Cylera.Mobile.Services.Common.Providers;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace CyleRa.Business.Services.AppEntryFlow.Service
{
    public class PresentationData
    {
        /// <summary>
        /// Defaults to 0, so a user with nothing cached counts as never having seen the intro.
        /// </summary>
        public int Version { get; set; } = 0;
    }

    public class AppEntryPresenterService : IAppEntryPresenterService
    {
        #region Internal Properties

        /// <summary>
        /// The stored version lives under this key; changing it discards what every user has seen
        /// and makes the intro show again.
        /// </summary>
        internal const string PresentationDataCacheKey = "AppEntryPresenterService.PresentationData";

        #endregion

        #region Public Properties

        public Action AppEntryPresentHandler { get; set; }

        public Action AppEntryNotPresentHandler { get; set; }

        public Action<Exception> AppEntryErrorHandler { get; set; }

        #endregion

        #region Protected Properties

        protected readonly ISecureCacheProvider cacheProvider;

        #endregion

        #region Constructors

        public AppEntryPresenterService(ISecureCacheProvider cacheProvider)
        {
            this.cacheProvider = cacheProvider ?? throw new ArgumentNullException(nameof(cacheProvider));
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Fire-and-forget; returns at once. For example, with nothing cached the version is 0, and
        /// 0 &lt; 2 means the intro is presented and 2 is stored. On the next launch 2 is not below
        /// 2, so AppEntryNotPresentHandler runs instead.
        /// </summary>
        public void PresentAppEntryIfNeeded()
        {
            Task.Run(async () =>
            {
                try
                {
                    //get presentation data
                    var presentationData = await GetPresentationData();

                    //check whether should present intro
                    if (presentationData.Version < AppEntryResource.CurrentVersion)
                    {
                        await Present();
                    }
                    else
                    {
                        AppEntryNotPresentHandler?.Invoke();
                    }
                }
                catch (Exception e)
                {
                    AppEntryErrorHandler?.Invoke(e);
                }
            });
        }

        public void PresentAppEntry()
        {
            Task.Run(async () =>
            {
                try
                {
                    // Passes false so a manual showing does not overwrite the stored version.
                    await Present(false);
                }
                catch (Exception e)
                {
                    AppEntryErrorHandler?.Invoke(e);
                }
            });
        }

        #endregion

        #region Protected Methods

        protected virtual async Task Present(bool updatePresentationData = true)
        {
            //save presentation  data and present intro
            if (updatePresentationData)
                await SetPresentationData();

            AppEntryPresentHandler?.Invoke();
        }

        protected virtual async Task<PresentationData> GetPresentationData()
        {
            var presentationData = await cacheProvider.GetObjectAsync<PresentationData>(PresentationDataCacheKey);
            // A missing cache entry is treated as version 0 rather than as an error.
            if (presentationData == null)
            {
                presentationData = new PresentationData();
            }
            return presentationData;
        }

        protected virtual async Task SetPresentationData()
        {
            var presentationData = new PresentationData
            {
                Version = AppEntryResource.CurrentVersion
            };
            await cacheProvider.InsertObjectAsync(PresentationDataCacheKey, presentationData);
        }

        #endregion
    }
}
