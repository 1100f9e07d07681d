/*
 * Loads a user's privacy settings through the service provider, hands them to a view manager, and
 * writes single changes back. LoadView runs FetchUserProfile, FetchSocialProfile and
 * GetProfileSettings in that order because each step reads what the previous one stored: first the
 * user profile's Guid, then the social profile's ProfileId. GetProfileSettings joins the master
 * setting list with the user's values, then filters, reorders and reports them. Every view
 * callback goes through InvokeActionOnMainThread, and a successful update reloads the whole view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cylera.Social.Model;
using CyleRa.Social.ViewModels.PrivacySettings.Util;
using Cylera.Mobile.Services.Authentication.Models;

namespace CyleRa.Social.ViewModels.PrivacySettings
{
    public class PrivacySettingsViewModel
    {
        protected readonly IPrivacySettingsViewManager viewManager;
        protected readonly IPrivacySettingServiceProvider privacySettingsServiceProvider;

        public UserProfile UserProfile { get; private set; }

        public ProfileDetails UserSocialProfile { get; private set; }

        protected string UserGuid => UserProfile?.Guid;

        public bool IsAuthenticated => UserProfile != null;

        /// <summary>
        /// When non-null, only settings whose id is in this list survive FilterPrivacySettingsList.
        /// When null, no setting is dropped on this ground.
        /// </summary>
        public IList<PrivacySettingsEnum> IncludeSettingList { get; set; }

        /// <summary>
        /// Settings for which this returns true are dropped, and a null predicate drops none. Both
        /// filters apply, so a setting must pass each one.
        /// </summary>
        public Func<PrivacySetting, bool> ExcludeSettingPredicate { get; set; }

        public PrivacySettingsViewModel(IPrivacySettingsViewManager viewManager, IPrivacySettingServiceProvider privacySettingsServiceProvider)
        {
            this.viewManager = viewManager ?? throw new ArgumentNullException(nameof(viewManager));
            this.privacySettingsServiceProvider = privacySettingsServiceProvider ?? throw new ArgumentNullException(nameof(privacySettingsServiceProvider));
        }

        /// <summary>
        /// Fire-and-forget: this returns at once and the steps run on the thread pool. A failing
        /// step reports through the view manager but does not stop the later steps, which then work
        /// with whatever profile values are already stored.
        /// </summary>
        public virtual void LoadView()
        {
            System.Threading.Tasks.Task.Run(async () =>
            {
                IsBusy(true);

                await FetchUserProfile();

                await FetchSocialProfile();

                await GetProfileSettings();

                IsBusy(false);
            });
        }

        /// <summary>
        /// Also fire-and-forget. UpdatePrivacySettings catches its own exceptions and reports them
        /// to the view manager.
        /// </summary>
        public virtual void UpdatePrivacySettingsInBackground(int settingId, int settingValue){
            System.Threading.Tasks.Task.Run(async () =>
            {
                await UpdatePrivacySettings(settingId, settingValue);
            });
        }

        /// <summary>
        /// The bare catch reports any failure as OnSettingsFailed rather than OnError and leaves
        /// UserProfile as it was.
        /// </summary>
        protected virtual async System.Threading.Tasks.Task FetchUserProfile()
        {
            try
            {
                UserProfile = await privacySettingsServiceProvider.AuthenticationService.GetUserProfileAsync(false);
            }
            catch
            {
                OnSettingsFailed();
            }
        }

        protected virtual async System.Threading.Tasks.Task FetchSocialProfile()
        {
            try
            {
                var userProfile = await privacySettingsServiceProvider.SocialProfileProvider.GetProfileByCustomerIdAsync(UserGuid);
                if (userProfile.Success)
                {
                    UserSocialProfile = userProfile.Result;
                }
                else
                {
                    OnSettingsFailed();
                }
            }
            catch (Exception ex)
            {
                OnError(ex);
            }
        }

        protected virtual async System.Threading.Tasks.Task GetProfileSettings()
        {
            try
            {
                // Settings assigned to the profile
                var userPrivacySettings = await privacySettingsServiceProvider.SocialPrivacySettingsApiProvider.GetPrivacySettingsForProfileAsync(UserSocialProfile.ProfileId);

                // Get the master settings list
                var settings = await privacySettingsServiceProvider.SocialPrivacySettingsApiProvider.GetPrivacySettingsAsync(); ;

                // Join is an inner join keyed on the master SettingId and the user Id, so a
                // setting present on only one side is left out. Example: master ids {2,3,7} and
                // user ids {3,7,9} give rows for 3 and 7 only. Descriptions and option texts come
                // from ResourceUtil and are null for ids it has no text for.
                if (settings != null && settings.Success)
                {
                    // Match Settings Setup (master) to the Settings for the User (user chooses value for setting)
                    var joinedList = settings.Result.Join(userPrivacySettings.Result, 
                                                          o => o.SettingId, 
                                                          s => s.Id, 
                                                          (o,s) => new PrivacySetting
                                                          {
                                                              Description = ResourceUtil.GetPrivacySettingString((PrivacySettingsEnum)s.Id),
                                                              SettingId = s.Id,
                                                              UserSelectedValue = s.Value,
                                                              SettingOptions = o.SettingOptions.Select(x => new PrivacySettingOption
                                                              {
                                                                  SettingDataValueId = x.SettingDataValueId,
                                                                  DataValue = ResourceUtil.GetPrivacySettingOptionString((PrivacySettingsOptionsEnum)x.SettingDataValueId)
                                                              }).ToList()
                                                          }).ToList();

                    // Filter the join settings list based number of constraints (include, exclude, etc.)
                    FilterPrivacySettingsList(joinedList);

                    var displaySeqList = ReArrangeSettingsList(joinedList);

                    // UI tell the view to display the settings
                    OnSettingsFetched(displaySeqList);
                }
                else
                {
                    OnSettingsFailed();
                }
            }
            catch (Exception ex)
            {
                OnError(ex);
            }

            // Runs whether the fetch succeeded, failed or threw, and LoadView sends IsBusy(false)
            // once more afterwards.
            IsBusy(false);
        }

        protected virtual void OnSettingsFetched(IList<PrivacySetting> settingsList)
        {
            InvokeActionOnMainThread(() => viewManager?.OnSettingsFetched(settingsList));
        }

        protected virtual void OnSettingsFailed()
        {
            InvokeActionOnMainThread(() => viewManager?.OnSettingsFailed());
        }

        protected virtual void OnError(Exception ex)
        {
            InvokeActionOnMainThread(() => viewManager?.OnError(ex));
        }

        /// <summary>
        /// Sends exactly one setting change. On success, LoadView refetches the profile, the social
        /// profile and the settings, so the view shows the server's state. On failure the view is
        /// told through OnSettingsFailed, and on an exception through OnError.
        /// </summary>
        protected virtual async System.Threading.Tasks.Task UpdatePrivacySettings(int settingId, int settingValue)
        {
            var settingsForProfile = new List<ProfilePrivacySettingForUpdate>();
            settingsForProfile.Add(new ProfilePrivacySettingForUpdate { SettingId = settingId, SettingDataValueId = settingValue });

            try
            {
                // Needs UserSocialProfile from an earlier LoadView. If it is null, the resulting
                // exception ends up in OnError.
                var result = await privacySettingsServiceProvider.SocialPrivacySettingsApiProvider.UpdatePrivacySettingsForProfileAsync(UserSocialProfile.ProfileId, settingsForProfile);

                if (result.Success)
                {
                    LoadView();
                }
                else
                {
                    System.Console.WriteLine("error");
                    OnSettingsFailed();
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex);
                OnError(ex);
            }
        }

        public virtual void IsBusy(bool isBusy) => InvokeActionOnMainThread(() => viewManager?.IsBusy(this, isBusy));

        /// <summary>
        /// Every view-manager call is routed through here, so the view manager decides which thread
        /// runs it and background steps never touch the view directly.
        /// </summary>
        protected virtual void InvokeActionOnMainThread(Action action) => viewManager?.InvokeActionOnMainThread(action);

        protected virtual IList<PrivacySetting> ReArrangeSettingsList(IList<PrivacySetting> settingsList)
        {
            // Ids listed earlier display earlier. Array.IndexOf gives -1 for an unlisted id, so
            // such settings sort before all listed ones, and the stable OrderBy keeps them in join
            // order. Example: ids 2, 9, 7 come out as 9, 7, 2 (keys -1, 0, 4).
            var displaySeq = new int[] { 7, 6, 3, 8, 2, 5, 13 }; // Array of ids that dictate the display order

            var displaySeqList = settingsList.OrderBy(x => Array.IndexOf(displaySeq, x.SettingId)).ToList();

            return displaySeqList;
        }

        protected virtual void FilterPrivacySettingsList(IList<PrivacySetting> settings)
        {
            // Collects matches first and removes them afterwards, because removing from the list
            // inside the foreach would invalidate the enumerator and throw. Example: with
            // IncludeSettingList {3,7} and no predicate, ids 2, 3, 7 leave 3 and 7.
            List<PrivacySetting> excludedItems = new List<PrivacySetting>();

            foreach (var setting in settings)
            {
                // With a null list the comparison is null == false, which is false, so nothing is
                // excluded on this ground.
                var includeRet = IncludeSettingList?.Contains((PrivacySettingsEnum)setting.SettingId) == false;

                var excludeRet = ExcludeSettingPredicate?.Invoke(setting) ?? false;

                if (includeRet || excludeRet)
                {
                    excludedItems.Add(setting);
                }
            }

            foreach (var item in excludedItems)
            {
                settings.Remove(item);
            }
        }
    }
}
