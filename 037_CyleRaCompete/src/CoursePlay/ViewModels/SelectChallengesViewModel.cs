/*
 * Drives the challenge selection step of round setup. Each activation loads the user's profile
 * once and builds two groups: round games from the setup service's template items, and an empty
 * custom group. Games that already have saved challenges are marked selected. Tapping an
 * unselected game puts a CreateSideGameChallengeItem in the data container and shows the create
 * dialog. That dialog's save callback, OnSaveSideGameChallenge, adds the challenge and marks the
 * game selected, while tapping a selected game or a listed challenge removes it.
 * SelectedChallengeItems is the shared state, and SaveRoundSetupState copies its configurations
 * back to the setup service. View updates are posted to the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using CyleRa.Compete.Base.ViewModels;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.CoursePlay.Util;
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.Library;
using CyleRa.Compete.Services.CoursePlay.Util;
using CyleRa.Compete.Services.DataContainer.Interfaces;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Services.ScoringEngine.Interfaces;
using CyleRa.Compete.Services.ScoringEngine.Models;
using CyleRa.Compete.Social.Models;
using CyleRa.Compete.Util;
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;
using CyleRa.Social.Media;

namespace CyleRa.Compete.CoursePlay.ViewModels
{
    public class SelectChallengesViewModel : RoundSetupFlowViewModel
    {
        protected ISelectChallengesViewManager ViewManager => (BaseViewManager as ISelectChallengesViewManager);

        protected ISideGameChallengesService ChallengesService { get; }
        protected ICustomerProfileService ProfileService { get; }
        protected IBitmapPhotoRepository PhotoRepository { get; }
        protected IDataContainer DataContainer { get; }

        public CustomerBase SocialProfile { get; protected set; }
        public IList<SideGameChallengeGroup> ChallengeGroups { get; protected set; }
        /// <summary>
        /// Created once in the constructor and never replaced, so it is never null and
        /// LoadSelectedItems refills the same instance.
        /// </summary>
        public List<SideGameChallengeItem> SelectedChallengeItems { get; }
        public bool SelectedChallengesEmpty => (SelectedChallengeItems?.Count ?? 0) < 1;
        public string PrimaryActionText => TextResource.StartRound;
        /// <summary>
        /// CanStartRound is fixed to true below, so the action is always enabled, even with no
        /// challenges selected.
        /// </summary>
        public bool PrimaryActionEnabled => CanStartRound;
        public bool PrimaryActionHidden => false;

        public SelectChallengesViewModel(ISelectChallengesViewManager viewManager, IRoundSetupService roundSetupService, IRoundScoringService roundScoringService,
            ISideGameChallengesService challengesService, ICustomerProfileService profileService, IBitmapPhotoRepository photoRepository,
            IDataContainer dataContainer) : base(viewManager, roundSetupService, roundScoringService)
        {
            ChallengesService = challengesService ?? throw new ArgumentNullException(nameof(challengesService));
            ProfileService = profileService ?? throw new ArgumentNullException(nameof(profileService));
            PhotoRepository = photoRepository ?? throw new ArgumentNullException(nameof(photoRepository));
            DataContainer = dataContainer ?? throw new ArgumentNullException(nameof(dataContainer));

            SelectedChallengeItems = new List<SideGameChallengeItem>();
        }

        protected override bool CanStartRound => true;
        /// <summary>
        /// This is the last setup step: the round can start from here and there is no further setup
        /// screen.
        /// </summary>
        protected override bool CanContinueSetup => false;

        protected override Task SaveRoundSetupState()
        {
            // Only each challenge's configuration is kept, replacing the service's list; the
            // display items are rebuilt from it on the next load.
            RoundSetupService.SideGameChallenges = SelectedChallengeItems?.Select(x => x.Data)?.ToList();
            return Task.CompletedTask;
        }

        public override void ViewActivated()
        {
            base.ViewActivated();
            // Every activation rebuilds the groups and the selection from
            // RoundSetupService.SideGameChallenges.
            ReloadView();
        }

        public void PerformPrimaryAction()
        {
            StartRound();
        }

        protected void ReloadView()
        {
            ExecuteLoadingTask(async () =>
            {
                // The profile comes first so that create items built later can include the
                // signed-in golfer.
                await GetSocialProfile();

                // Load challenge groups
                ChallengeGroups = new List<SideGameChallengeGroup>();

                // Round group items are fresh copies made by GetSideGameItem, so their Selected
                // flags and click handlers belong to this load.
                var roundChallengeGroup = SideGameChallengeType.Round;
                ChallengeGroups.Add(new SideGameChallengeGroup()
                {
                    ChallengeType = roundChallengeGroup,
                    Title = roundChallengeGroup.GetName(),
                    Description = roundChallengeGroup.GetDescription(),
                    Items = RoundSetupService.SideGameTemplateItems?.Select(GetSideGameItem).ToList()
                });

                // The custom group gets no Items, so it contributes no games to selection or
                // position lookup.
                var customChallengeGroup = SideGameChallengeType.Custom;
                ChallengeGroups.Add(new SideGameChallengeGroup()
                {
                    ChallengeType = customChallengeGroup,
                    Title = customChallengeGroup.GetName(),
                    Description = customChallengeGroup.GetDescription()
                });

                // Load selected items
                LoadSelectedItems();

                RunOnUiThread(ViewManager.RefreshChallengeGroups);
            }, true);
        }

        /// <summary>
        /// Caches the profile: it is fetched only while SocialProfile is null, so a null result is
        /// fetched again next time.
        /// </summary>
        protected async Task GetSocialProfile()
        {
            if (SocialProfile == null)
            {
                SocialProfile = await ProfileService.GetCustomerProfileAsync();
            }
        }

        protected void LoadSelectedItems()
        {
            var sideGameChallenges = RoundSetupService.SideGameChallenges ?? new List<ChallengeConfigurationBase>();
            // Flattens every group's items, treating a group with null Items as empty.
            var allSideGameItems = ChallengeGroups?.SelectMany(x => x.Items ?? new List<SideGameTemplateVariantItem>()).ToList() ?? new List<SideGameTemplateVariantItem>();

            // Map variant id to side game challenge item
            var challengeItemsById = new Dictionary<int, SideGameChallengeItem>();
            foreach (var challengeItem in sideGameChallenges)
            {
                var variantId = challengeItem.SideGameTemplateVariantId;
                // When several saved challenges share a variant id, only the first is kept.
                if (!challengeItemsById.ContainsKey(variantId))
                {
                    // Only Data is set here; SideGameItem is filled in by the loop below when a
                    // matching game exists.
                    challengeItemsById.Add(variantId, new SideGameChallengeItem() { Data = challengeItem });
                }
            }

            // Initialize side game items and map to challenge items
            foreach (var sideGameItem in allSideGameItems)
            {
                // Saved challenges and games are matched by template variant id.
                var variantId = sideGameItem.TemplateVariantId;

                // Try to get challenge item for each side game item
                if (challengeItemsById.TryGetValue(variantId, out var challengeItem))
                {
                    // Item is selected
                    sideGameItem.Selected = true;
                    // Add reference for each challenge item
                    challengeItem.SideGameItem = sideGameItem;
                }
            }

            // Now filter out any challenge items with no side game items
            var selectedChallengesItems = challengeItemsById?.Values?.Where(x => x.SideGameItem != null)?.ToList();

            // The list is cleared and refilled in place, because the property has no setter and
            // callers hold this instance.
            SelectedChallengeItems.Clear();
            if (selectedChallengesItems != null)
            {
                SelectedChallengeItems.AddRange(selectedChallengesItems);
            }

            RunOnUiThread(ViewManager.RefreshSelectedChallengeItems);
        }

        protected SideGameTemplateVariantItem GetSideGameItem(SideGameTemplateVariantItem item)
        {
            // Copies only the display fields and Data from the template item, and sets the copy
            // clickable and unselected.
            var sideGameItem = new SideGameTemplateVariantItem()
            {
                DisplayName = item.DisplayName,
                Data = item.Data,
                Clickable = true,
                Selected = false,
                IconUrl = SideGameExtensions.GetIconUrl(item.DisplayName)
            };
            // The closure captures the new copy, so a tap toggles that instance and not the
            // template item.
            sideGameItem.Click = new Action(() => OnSideGameClicked(sideGameItem));
            return sideGameItem;
        }

        protected SideGameChallengeItem GetSideGameChallengeItem(SideGameTemplateVariantItem sideGameItem, ChallengeConfigurationBase challengeConfiguration)
        {
            var challengeItem = new SideGameChallengeItem()
            {
                Data = challengeConfiguration,
                SideGameItem = sideGameItem,
                Clickable = true
            };
            // Tapping a listed challenge goes to OnSideGameChallengeClicked, which unselects its
            // game.
            challengeItem.Click = new Action(() => OnSideGameChallengeClicked(challengeItem));
            return challengeItem;
        }

        protected CreateSideGameChallengeItem GetCreateSideGameChallengeItem(SideGameTemplateVariantItem sideGameItem)
        {
            // Golfers are the signed-in user first, then any guests; either may be absent, giving
            // an empty list.
            var golfers = new List<CustomerBase>();
            if (SocialProfile != null)
            {
                golfers.Add(SocialProfile);
            }
            if (RoundSetupService.GuestGolfers != null)
            {
                golfers.AddRange(RoundSetupService.GuestGolfers);
            }

            // The projection is lazy; photo URLs are looked up when ToList runs in the initializer
            // below.
            var golferItems = golfers?.Select(x => new CustomerProfileViewItem()
            {
                Data = x,
                UserPhotoUrl = PhotoRepository.GetPhotoWebUrl(x?.AvatarUri)
            });

            return new CreateSideGameChallengeItem()
            {
                ChallengeType = SideGameChallengeType.Round,
                SideGameItem = sideGameItem,
                GolferItems = golferItems?.ToList(),
                SaveChallenge = OnSaveSideGameChallenge
            };
        }

        protected void OnSideGameClicked(SideGameTemplateVariantItem sideGameItem)
        {
            // Tapping an already selected game deselects it straight away, with no dialog.
            if (sideGameItem.Selected)
            {
                UnselectSideGameItem(sideGameItem);
                return;
            }

            // Store create challenge item in edit state
            var createChallengeItem = GetCreateSideGameChallengeItem(sideGameItem);
            // CreateSideGameChallengeViewModel reads this item from the container with
            // Get<CreateSideGameChallengeItem>() when it is constructed, so it must be stored
            // before the dialog is shown.
            DataContainer.Put(createChallengeItem, true);

            // Change to create challenge detail state
            RunOnUiThread(ViewManager.ShowCreateChallengeDetail);
        }

        protected void OnSideGameChallengeClicked(SideGameChallengeItem challengeItem)
        {
            var sideGameItem = challengeItem?.SideGameItem;
            if (sideGameItem != null)
            {
                // A challenge with no game attached is ignored.
                UnselectSideGameItem(sideGameItem);
            }
        }

        protected void UnselectSideGameItem(SideGameTemplateVariantItem sideGameItem)
        {
            // Un-select side game item
            sideGameItem.Selected = false;

            // Remove any challenges with the deselected side game item
            SelectedChallengeItems.RemoveAll(x => x.TemplateVariantId == sideGameItem.TemplateVariantId);

            OnSideGameItemUpdated(sideGameItem);
        }

        protected void OnSaveSideGameChallenge(CreateSideGameChallengeItem createChallengeItem, ChallengeConfigurationBase challengeConfiguration)
        {
            var sideGameItem = createChallengeItem?.SideGameItem;
            // The dialog's create item carries the game the user tapped; sideGameItem is used
            // below without a null check.
            var challengeItem = GetSideGameChallengeItem(sideGameItem, challengeConfiguration);

            // Select side game item
            sideGameItem.Selected = true;

            // Add to selected challenges
            SelectedChallengeItems.Add(challengeItem);

            // Redraws that game's cell and the selected challenge list together.
            OnSideGameItemUpdated(sideGameItem);
        }

        protected void OnSideGameItemUpdated(SideGameTemplateVariantItem sideGameItem)
        {
            // If the game is not found in any group, nothing is redrawn.
            var indexPath = GetSideGameItemPosition(sideGameItem);
            if (indexPath != null)
            {
                RunOnUiThread(() =>
                {
                    ViewManager.RefreshSideGameItem(sideGameItem, indexPath);
                    ViewManager.RefreshSelectedChallengeItems();
                });
            }
        }

        protected SideGameChallengeItem GetSelectedSideGameChallengeItem(long sideGameTemplateVariantId)
        {
            // Returns the first selected challenge for the variant id, or null when none is
            // selected.
            return SelectedChallengeItems?.FirstOrDefault(x => x.TemplateVariantId == sideGameTemplateVariantId);
        }

        /// <summary>
        /// Linear scan over groups and items. Example: the third game of the first group gives
        /// IndexPath(2, 0), item index first and group index second.
        /// </summary>
        protected IndexPath GetSideGameItemPosition(SideGameTemplateVariantItem sideGameItem)
        {
            if (ChallengeGroups == null)
            {
                return null;
            }

            for (int groupIndex = 0; groupIndex < ChallengeGroups.Count; groupIndex++)
            {
                var group = ChallengeGroups[groupIndex];
                // Items is indexed without a null check, so this relies on IsEmpty being true
                // whenever a group's Items is null.
                if (!group.IsEmpty)
                {
                    for (int itemIndex = 0; itemIndex < group.Items.Count; itemIndex++)
                    {
                        var item = group.Items[itemIndex];
                        if (item?.TemplateVariantId == sideGameItem?.TemplateVariantId)
                        {
                            return new IndexPath(itemIndex, groupIndex);
                        }
                    }
                }
            }

            return null;
        }
    }
}
