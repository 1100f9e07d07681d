/*
 * Decides whether the running app must or may be upgraded, using a version configuration fetched
 * through the api provider and kept in Akavache's in-memory cache for ScheduleHoursFrecuency
 * hours. CheckForVersionUpgradeAsync calls LoadConfig, which reads the ignored version from the
 * LocalMachine cache and then gets or fetches the configuration. The fields cached and
 * ignoredVersion carry that state into the decision and into IgnoreThisVersion, which the optional
 * message's skip action runs to store the skipped version with its own expiry. The isBusy flag
 * makes an overlapping check return null at once.
 */
using System.Threading.Tasks;
using System;
using Akavache;
using System.Reactive.Linq;
using Cylera.Mobile.Force.Upgrade.Model;



namespace Cylera.Mobile.Force.Upgrade.Provider
{
    public class AppVersionUpgradeService : IAppVersionUpgradeService
    {
        private readonly IAppVersionApiProvider api;
        private const string AppVersionConfigKey = "AppVersionConfigKey";
        private const string IgnoreVersionKey = "IgnoreVersionKey";

        private AppVersion cached;

        public int ScheduleHoursFrecuency { get; set; } = 12;

        private string ignoredVersion;

        private bool isBusy;

        public event EventHandler<AppVersionEventArgs> AppVersionLoaded;

        public AppVersionUpgradeService(IAppVersionApiProvider api)
        {
            this.api = api;
        }

        public async Task<BaseUpgradeMessage> CheckForVersionUpgradeAsync(string currentVersion)
        {
            // A second call made while a check is running gets null instead of waiting for the
            // first.
            if(isBusy)
            {
                return null;
            }

            BaseUpgradeMessage message = null;
            isBusy = true;

            try
            {
                var upgradeNeeded = false;
                var forceUpgrade = false;

                await LoadConfig();

                if(cached == null)
                {
                    upgradeNeeded = forceUpgrade = false;
                }
                else if (cached.ForceUpgrade)
                {
                    upgradeNeeded = forceUpgrade = true;
                }
                else if (NeedToUpgrade(currentVersion, cached.CurrentVersion, cached.MinRequiredVersion, out forceUpgrade))
                {
                    upgradeNeeded = (cached.CurrentVersion != ignoredVersion);
                }


                //show forced upgrade
                if (forceUpgrade)
                {
					message = new ForceUpgradeMessage(
                        cached.ForcedUpgradeMessageTitle,
                        cached.ForcedUpgradeMessage,
                        cached.ForcedUpgradeAcceptButtonTitle,
						cached.AppStoreUrl,
						cached.DirectAppStoreUrl);
                }
                else if (upgradeNeeded) //show optional upgrade
                {                    
					// The optional message has its own title and text and reuses the forced-upgrade
					// button titles, with the cancel title for the skip button.
					message = new UpgradeMessage(
					    cached.UpgradeMessageTitle,
                        cached.UpgradeMessage,
                        cached.ForcedUpgradeAcceptButtonTitle,
                        cached.AppStoreUrl,
						cached.DirectAppStoreUrl,
                        cached.ForcedUpgradeCancelButtonTitle,
						
                        () =>
                        {
                            // Run in the background and not awaited, so the skip action returns
                            // before the version is stored.
                            Task.Run(IgnoreThisVersion);
                        }
          
					);


                    }          
			}
            catch { }

			isBusy = false;

            return message;

        }

        protected virtual async Task LoadConfig(){

            //lets see if there is a new version in the webservice
            this.cached = null;

            await this.LoadIgnoredVersion();

            // Returns the cached entry until it expires and only then calls
            // GetAppVersionConfiguration.
            this.cached = await BlobCache.InMemory.GetOrFetchObject(AppVersionConfigKey,
                 this.GetAppVersionConfiguration, DateTimeOffset.Now.AddHours(this.ScheduleHoursFrecuency));


            //no configuration available? drop the cached entry.
            if (this.cached == null)
            {
                // A null result would otherwise be served from the cache for the whole expiry
                // window; removing it makes the next check fetch again.
                await BlobCache.InMemory.InvalidateObject<AppVersion>(AppVersionConfigKey);

                return;
            }
            
            //if there is a new app version notify
            AppVersionLoaded?.Invoke(this, new AppVersionEventArgs(this.cached));


        }

        protected virtual async Task<AppVersion> GetAppVersionConfiguration(){

            try
            {
                var cfg = await this.api.GetAppVersionConfiguration();

                // With a null config the left side compares null to ignoredVersion and the right
                // side falls back to true, so the ignored version is reset; it also resets when
                // the remote version differs from the ignored one or the upgrade is forced.
                if (cfg?.CurrentVersion != this.ignoredVersion || (cfg?.ForceUpgrade ?? true))
                {
                    await this.LoadIgnoredVersion(reset: true);
                } 

                return cfg;
            }
            catch
            {
                return null;
            }

        }


        protected virtual async Task LoadIgnoredVersion(bool reset = false)
        {
			if (reset)
			{
				//cleat version from BLOB cache.
				await BlobCache.LocalMachine.InvalidateObject<string>(IgnoreVersionKey);
			}

            // Yields the stored string, or null when nothing is stored or it has expired.
            ignoredVersion = await BlobCache.LocalMachine.GetOrCreateObject<string>(
                IgnoreVersionKey, () => null );
        }

        protected virtual async Task IgnoreThisVersion(){

            //always must have last active version 
            //to use for save in the ignored.
            this.ignoredVersion = this.cached.CurrentVersion;

            //cleat version from BLOB cache.
            await BlobCache.LocalMachine.InvalidateObject<string>(IgnoreVersionKey);

            //Save in BLOB to ignore since X hoours.
            await BlobCache.LocalMachine.InsertObject(IgnoreVersionKey, this.ignoredVersion,
                DateTimeOffset.Now.AddHours(this.cached.VersionUpgradeHoursDelay));

            //await until blob is flush.
            await BlobCache.LocalMachine.Flush();


		}

        protected virtual bool NeedToUpgrade(string currentVersion,
                                          string configVersion,
                                          string minRequiredVersion,
                                          out bool forceUpgrade)
        {

            var current = currentVersion.Split('.');
            var remote = configVersion.Split('.');
            var min = minRequiredVersion.Split('.');

            forceUpgrade = false;

            if (current.Length < 3 || remote.Length > current.Length || min.Length > current.Length)
            {
                forceUpgrade = true;
                return true;
            }

            //if current version is less than min required, need to upgrade.
            if (IsUpgradeVersionGreater(new Version(currentVersion), new Version(minRequiredVersion)))
            {
                forceUpgrade = true;
                return true;
            }

            //if current version is less than cfg version need to upgrade.
            return IsUpgradeVersionGreater(
                new Version(currentVersion), new Version(configVersion));
        }

        protected virtual bool IsUpgradeVersionGreater(Version current, Version upgrade)
        {
            bool response = false;

            // True only when current is strictly lower; equal versions such as "1.2.0" and "1.2.0"
            // give false.
            int cmp = current.CompareTo(upgrade);
            if (cmp > 0)
            {
                response = false;
            }
            else if (cmp < 0)
            {
                response = true;
            }
            else
            {
                response = false;
            }

            return response;
        }

        public void Reset()
        {
            // Runs in the background, so the call returns before both entries are removed and the
            // next check fetches afresh.
            Task.Run(async () =>
            {
                await BlobCache.LocalMachine.InvalidateObject<string>(IgnoreVersionKey);

                await BlobCache.InMemory.InvalidateObject<AppVersion>(
                    AppVersionConfigKey);

				await BlobCache.LocalMachine.Flush();
            });
        }
    }
}
