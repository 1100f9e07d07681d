/*
 * Drives the round-setup step where the golfer picks side games from templates grouped by
 * category. ReloadView fetches templates for the course, drops the Core category, and builds
 * group, item and variant objects. Then, on the UI thread, it refreshes the list and restores the
 * selection, first from the round setup service and afterwards from the in-memory list. Clicking a
 * variant toggles it. Clicking an item unselects its chosen variant, warns when its category
 * already has a pick, or hands the item to the detail screen. The primary action either starts the
 * round or, when modifying a round, creates the missing games and their challenges on the shared
 * scorecard and returns to the round.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.CoursePlay.Util;
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.Library;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.Services.CoursePlay.Util;
using CyleRa.Compete.Services.DataContainer.Interfaces;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Services.ScoringEngine.Interfaces;
using CyleRa.Compete.Services.ScoringEngine.Models;
using CyleRa.Compete.Util;
using CyleRa.Services.Graph.Abstractions.V2.Contracts.Scoring;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.SideGame;

namespace CyleRa.Compete.CoursePlay.ViewModels
{
	public class SelectSideGamesViewModel : RoundSetupFlowViewModel
	{
		#region Properties

		/// <summary>
		/// Cast with `as`, so this is null when the base view manager does not implement the
		/// side-game interface.
		/// </summary>
		protected ISelectSideGamesViewManager ViewManager => BaseViewManager as ISelectSideGamesViewManager;

		protected ISideGamesService SideGamesService { get; }

		protected IDataContainer DataContainer { get; }

		/// <summary>
		/// Replaced as a whole on every reload, and null when the service returns no templates.
		/// </summary>
		public IList<SideGameTemplateGroup> SideGameGroups { get; protected set; }

		/// <summary>
		/// The same list instance is kept for the view model's lifetime and is only changed in
		/// place, so other holders of it see every change.
		/// </summary>
		public List<SideGameTemplateVariantItem> SelectedSideGameItems { get; }

		public bool SelectedSideGamesEmpty => (SelectedSideGameItems?.Count ?? 0 ) < 1;

		/// <summary>
		/// False until LoadSelectedItems first runs. After that, reloads restore from
		/// SelectedSideGameItems rather than from the round setup service, so picks made on this
		/// screen survive re-activation.
		/// </summary>
		private bool selectedItemsLoaded;

		/// <summary>
		/// Set when the games of a round already being played are changed (the modify-round
		/// screen): the primary action then adds the chosen games to that round.
		/// </summary>
		public bool IsModifyingRound { get; }

		/// <summary>
		/// The course whose games are offered; 0 takes the course of the round being set up.
		/// </summary>
		protected int CourseId { get; }

		protected IGamesChallengesProvider GamesChallengesProvider { get; }

		protected ISideGameChallengesService SideGameChallengesService { get; }

		/// <summary>
		/// Both actions depend on there being at least one chosen game: the primary is disabled and
		/// the secondary is hidden otherwise.
		/// </summary>
		public string PrimaryActionText => IsModifyingRound ? TextResource.ManageGolfersSaveChanges : TextResource.StartRound;
		public bool PrimaryActionEnabled => CanStartRound;
		public bool PrimaryActionHidden => false;

		public string SecondaryActionText => TextResource.AddChallenges;
		public bool SecondaryActionEnabled => CanContinueSetup;
		public bool SecondaryActionHidden => !CanContinueSetup;

		#endregion

		public SelectSideGamesViewModel(
			ISelectSideGamesViewManager viewManager,
			IRoundSetupService roundSetupService,
			IRoundScoringService roundScoringService,
			ISideGamesService sideGamesService,
			IDataContainer dataContainer
			) : base(viewManager, roundSetupService, roundScoringService)
		{
			SideGamesService = sideGamesService ?? throw new ArgumentNullException(nameof(sideGamesService));
			DataContainer = dataContainer ?? throw new ArgumentNullException(nameof(dataContainer));

			SelectedSideGameItems = new List<SideGameTemplateVariantItem>();
		}

		/// <summary>
		/// The shorter constructor leaves SideGameChallengesService null, so creating challenges
		/// while modifying a round needs this overload.
		/// </summary>
		public SelectSideGamesViewModel(
			ISelectSideGamesViewManager viewManager,
			IRoundSetupService roundSetupService,
			IRoundScoringService roundScoringService,
			ISideGamesService sideGamesService,
			IDataContainer dataContainer,
			int courseId,
			bool isModifyingRound,
			IGamesChallengesProvider gamesChallengesProvider,
			ISideGameChallengesService sideGameChallengesService
			) : this(viewManager, roundSetupService, roundScoringService, sideGamesService, dataContainer)
		{
			CourseId = courseId;
			IsModifyingRound = isModifyingRound;
			GamesChallengesProvider = gamesChallengesProvider;
			SideGameChallengesService = sideGameChallengesService ?? throw new ArgumentNullException(nameof(sideGameChallengesService));
		}

		#region State Accessors

		protected override bool CanStartRound => !SelectedSideGamesEmpty;

		protected override bool CanContinueSetup => !SelectedSideGamesEmpty;

		#endregion
		#region State Mutations

		/// <summary>
		/// Both the raw summaries and the item objects are stored; LoadSelectedItems reads
		/// SideGameTemplates back on its first run.
		/// </summary>
		protected override Task SaveRoundSetupState()
		{
			List<SideGameTemplateVariantSummary> selectedSideGames = SelectedSideGameItems
				?.Select(x => x.Data)
				?.ToList();

			RoundSetupService.SideGameTemplates = selectedSideGames;
			RoundSetupService.SideGameTemplateItems = SelectedSideGameItems;

			return Task.CompletedTask;
		}

		#endregion

		#region Lifecycle

		/// <summary>
		/// Every activation, including the return from the detail screen, fetches the templates
		/// again and rebuilds the groups.
		/// </summary>
		public override void ViewActivated()
		{
			base.ViewActivated();

			ReloadView();
		}

		#endregion
		#region State Transitions

		public void PerformPrimaryAction()
		{
			if (IsModifyingRound)
			{
				UpdateRoundSideGames();
				return;
			}

			StartRound();
		}

		/// <summary>
		/// Creates the chosen games the round does not have yet on its shared scorecard, keeps the
		/// round's games with them, and goes back to the round. A round without a shared scorecard
		/// gets no games.
		/// </summary>
		protected void UpdateRoundSideGames()
		{
			ExecuteLoadingTask(async () =>
			{
				var roundGame = await RoundScoringService.GetRoundGame();
				var playerRound = roundGame?.PlayerRound;
				var sharedScorecardId = playerRound?.SharedScorecardId;

				// A round without a shared scorecard skips creation entirely but still navigates
				// back to the round.
				if (sharedScorecardId != null)
				{
					var sideGames = roundGame.SideGames?.ToList() ?? new List<CasualPlaySideGameDetail>();
					// Only variants the round lacks are created; for example, if the round has
					// variant 7 and 7 and 9 are chosen, only 9 is requested. The requests run
					// concurrently, and a failure in any of them makes WhenAll throw before
					// anything is added or cached.
					var tasks = SelectedSideGameItems
						.Where(x => !sideGames.Any(y => y.SideGameTemplateVariantId == x.TemplateVariantId))
						.Select(x => SideGamesService.CreateSideGameAsync(new CreateSideGameFromTemplateRequest
						{
							SharedScorecardId = sharedScorecardId,
							HandicapPercentage = playerRound.HandicapPercentage,
							SideGameTemplateVariantId = x.TemplateVariantId
						}));

					var created = await Task.WhenAll(tasks);
					sideGames.AddRange(created);
					// Challenges are made only for the games just created, not for the ones the
					// round already had.
					await CreateChallenges(created);

					await Bootstrapping.Locator.Get<IRoundScoringCache>().SetRoundSideGames(sideGames);
					roundGame.SideGames = sideGames;
				}

				RunOnUiThread(ViewManager.ReturnToRound);
			}, true);
		}

		/// <summary>
		/// A game given a challenge amount on its detail screen gets that challenge, the amount
		/// split evenly over the game's stages, and the golfer buys in to its stakes.
		/// </summary>
		protected async Task CreateChallenges(IEnumerable<CasualPlaySideGameDetail> sideGames)
		{
			// Null games and games without stages are skipped; this also keeps the stage count
			// used as a divisor below from being zero.
			foreach (var sideGame in sideGames.Where(x => x?.Stages?.Count > 0))
			{
				// Only RoundChallengeConfiguration entries are considered, matched by variant id;
				// a game with no matching configuration gets no challenge.
				var configuration = RoundSetupService.SideGameChallenges?.OfType<RoundChallengeConfiguration>()
					.FirstOrDefault(x => x.SideGameTemplateVariantId == sideGame.SideGameTemplateVariantId);
				if (configuration == null)
					continue;

				// One stake is made per stage, keyed by StageOrder, with the amount divided
				// evenly; for example, 30 over 3 stages gives 10 each.
				var challenge = await SideGameChallengesService.CreateSideGameChallengeAsync(new CreateCasualPlaySideGameChallengeRequest
				{
					SideGameId = (int)sideGame.CasualPlaySideGameId,
					Title = configuration.ChallengeTitle,
					CurrencyCode = configuration.CurrencyCode,
					Stakes = sideGame.Stages.Select(x => new CasualPlaySideGameChallengeStake
					{
						SideGameLeaderBoardId = x.StageOrder,
						BuyInAmount = configuration.ChallengeAmount / sideGame.Stages.Count
					}).ToArray()
				});
				// The challenge is created first and then accepted, so the golfer's buy-in goes to
				// the challenge just returned.
				await SideGameChallengesService.AcceptSideGameChallengeStakesAsync(challenge);
			}
		}

		public void PerformSecondaryAction()
		{
			ContinueSetup();
		}

		#endregion

		/// <summary>
		/// Reloads the current view after refreshing state.
		/// </summary>
		protected void ReloadView()
		{
			ExecuteLoadingTask(async () =>
			{
				// An explicit CourseId wins; otherwise the setup's selected course is used, and 0
				// if none is selected.
				var courseId = CourseId != 0 ? CourseId : RoundSetupService.SelectedGolfCourse?.CourseId ?? 0;
				// ConfigureAwait(false) lets the rest run off the UI thread, which is why view
				// updates below go through RunOnUiThread.
				var sideGames = await SideGamesService.GetSideGameTemplatesAsync(0, 20, courseId).ConfigureAwait(false);

				var categories = sideGames?.Items?
					.GroupBy(x => x.SideGameCategory)
					.ToList();

				categories?.RemoveAll(x => x.Key == SideGameCategory.Core);

				// Each group is keyed by the numeric value of its category enum.
				var sideGameGroups = categories?
					.Select((x, i) => new SideGameTemplateGroup((int)x.Key, x.Select(y => GetSideGameItem(y)).ToList()))
					.ToList();

				SideGameGroups = sideGameGroups;

				// The selection is restored only after SideGameGroups is assigned and the list is
				// refreshed, since LoadSelectedItems searches those groups.
				RunOnUiThread(() =>
				{
					ViewManager.RefreshSideGameItems();
					LoadSelectedItems();
				});
			}, true);
		}

		/// <summary>
		/// Loads and refreshes the selected side game item collection.
		/// </summary>
		protected void LoadSelectedItems()
		{
			// Matches selections by variant id rather than by object reference.
			var comparer = new SideGameTemplateVariantComparer();

			IEnumerable<SideGameTemplateVariantSummary> selectedTemplates = RoundSetupService.SideGameTemplates ?? new List<SideGameTemplateVariantSummary>();

			if (selectedItemsLoaded)
			{
				selectedTemplates = SelectedSideGameItems.Select(x => x.Data).ToList();
			}

			selectedItemsLoaded = true;

			// The Select step sets the variant and its parent item as selected while ToList
			// enumerates, so only variants still offered in the current groups stay chosen.
			var selectedItems = SideGameGroups?
				.SelectMany(x => x.Items ?? new List<SideGameTemplateItem>())
				.SelectMany(x => x.Variants ?? new List<SideGameTemplateVariantItem>())
				.Where(x => selectedTemplates.Contains(x.Data, comparer))
				.Select(x => {
					x.Selected = true;
					x.WithSideGameItem(a => a.Selected = true);

					return x;
				})
				.ToList();

			// The list is cleared first so reloading mirrors the chosen items instead of adding
			// duplicates.
			SelectedSideGameItems.Clear();

			if (selectedItems != null)
			{
				SelectedSideGameItems.AddRange(selectedItems);
			}

			RunOnUiThread(ViewManager.RefreshSelectedSideGameItems);
		}

		/// <summary>
		/// Reuses the item object of an already chosen variant of this template, keeping its
		/// variants and selection state. Otherwise it builds a new item with its click handler and
		/// variants sorted by DisplayOrder, highest first.
		/// </summary>
		protected SideGameTemplateItem GetSideGameItem(SideGameTemplateSummary sideGame)
		{
			var variantItem = GetSelectedSideGameVariant(sideGame.SideGameTemplateId);
			var sideGameItem = variantItem?.SideGameItem;

			if (sideGameItem == null)
			{
				// Writes the icon URL onto the summary itself, so the item's data carries it.
				sideGame.IconUrl = sideGame?.GetIconUrl();

				sideGameItem = new SideGameTemplateItem
				{
					Data = sideGame,
					Clickable = true,
					Selected = false,
				};

				// The closure captures this item, so a click reports the same object that is
				// shown.
				sideGameItem.Click = new Action(() => OnSideGameClicked(sideGameItem));

				sideGameItem.Variants = sideGame?.SideGameTemplateVariants
					?.Select(x => GetSideGameVariantItem(sideGameItem, x))
					?.OrderByDescending(x => x.Data.DisplayOrder)
					?.ToList();
			}

			// An item is marked selected only when one of its variants is currently chosen.
			sideGameItem.Selected = variantItem != null;

			return sideGameItem;
		}

		protected SideGameTemplateVariantItem GetSideGameVariantItem(
			SideGameTemplateItem sideGameItem,
			SideGameTemplateVariantSummary sideGameVariant)
		{
			// The parent is held through a WeakReference, and WithSideGameItem acts on the parent
			// through it.
			var sideGameVariantItem = new SideGameTemplateVariantItem
			{
				DisplayName = sideGameItem.Name,
				Data = sideGameVariant,
				Clickable = true,
				Selected = false,
				IconUrl = sideGameItem?.IconUrl,
				SideGameItemRef = new WeakReference<SideGameTemplateItem>(sideGameItem),
			};

			sideGameVariantItem.Click = new Action(() => OnSideGameVariantClicked(sideGameVariantItem));

			return sideGameVariantItem;
		}

		/// <summary>
		/// Called when a side game item is clicked.
		/// </summary>
		/// <param name="sideGameItem">The side game item that was clicked.</param>
		protected void OnSideGameClicked(SideGameTemplateItem sideGameItem)
		{
			// Clicking an already selected item unselects its chosen variant instead of opening
			// the detail screen.
			if (sideGameItem.Selected)
			{
				var sideGameVariantItem = GetSelectedSideGameVariant(sideGameItem.TemplateId);

				if (sideGameVariantItem != null)
				{
					UnselectSideGameItem(sideGameVariantItem);
				}
			}
			else
			{
				// Only one game per category may be chosen: if any chosen variant's parent item
				// shares this item's category, an alert is shown instead.
				var hasDuplicate = SelectedSideGameItems.Any(x => x.SideGameItem.Value.SideGameCategory == sideGameItem.Value.SideGameCategory);

				if (hasDuplicate)
				{
					var categoryName = SideGameTemplateUtil.GetCategoryName(sideGameItem.Value.SideGameCategory);

					var title = string.Format(TextResource.SideGameLimitSelectionTitle, categoryName);

					var alert = new Alerts.Models.Alert.Builder()
						.SetTitle(title)
						.SetMessage(TextResource.SideGameLimitSelectionMessage)
						.AddAction(TextResource.DialogActionOK)
						.Build();

					PresentAlert(alert);
				}
				else
				{
					// The item is placed in the data container before the detail screen is shown,
					// so that screen can take it from there.
					DataContainer.Put(sideGameItem, true);

					RunOnUiThread(ViewManager.ShowSideGameDetail);
				}
			}
		}

		/// <summary>
		/// Called when a side game variant is clicked.
		/// </summary>
		/// <param name="sideGameVariantItem">The side game variant that was clicked.</param>
		protected void OnSideGameVariantClicked(SideGameTemplateVariantItem sideGameVariantItem)
		{
			if (!sideGameVariantItem.Selected)
			{
				SelectSideGameItem(sideGameVariantItem);
			}
			else
			{
				UnselectSideGameItem(sideGameVariantItem);
			}
		}

		protected void SelectSideGameItem(SideGameTemplateVariantItem sideGameVariantItem)
		{
			sideGameVariantItem.Selected = true;
			sideGameVariantItem.WithSideGameItem(x => x.Selected = true);

			SelectedSideGameItems.Add(sideGameVariantItem);

			OnSideGameItemUpdated(sideGameVariantItem.SideGameItem);
		}

		protected void UnselectSideGameItem(SideGameTemplateVariantItem sideGameVariantItem)
		{
			sideGameVariantItem.Selected = false;
			sideGameVariantItem.WithSideGameItem(x => x.Selected = false);

			// Removes every chosen variant with the same template id, not just this object.
			SelectedSideGameItems.RemoveAll(x => x.TemplateId == sideGameVariantItem.TemplateId);

			OnSideGameItemUpdated(sideGameVariantItem.SideGameItem);
		}

		protected void OnSideGameItemUpdated(SideGameTemplateItem sideGameItem)
		{
			// An item not found in the current groups gets no refresh of its row or of the
			// selected list.
			var position = GetSideGameItemPosition(sideGameItem);

			if (position != null)
			{
				RunOnUiThread(() =>
				{
					ViewManager.RefreshSideGameItem(sideGameItem, position);
					ViewManager.RefreshSelectedSideGameItems();
				});
			}
		}

		/// <summary>
		/// Returns the first chosen variant of the template, or null when none is chosen.
		/// </summary>
		protected SideGameTemplateVariantItem GetSelectedSideGameVariant(long sideGameTemplateId)
		{
			return SelectedSideGameItems
				?.FirstOrDefault(x => x.TemplateId == sideGameTemplateId);
		}

		/// <summary>
		/// Walks the groups in order and returns the first matching item, skipping empty groups;
		/// the IndexPath holds the item index first and the group index second.
		/// </summary>
		protected IndexPath GetSideGameItemPosition(SideGameTemplateItem sideGameItem)
		{
			if (SideGameGroups == null) return null;

			for (var i = 0; i < SideGameGroups.Count; i++)
			{
				var group = SideGameGroups[i];

				if (!group.IsEmpty)
				{
					for (var j = 0; j < group.Items.Count; j++)
					{
						var item = group.Items[j];

						if (item?.TemplateId == sideGameItem?.TemplateId)
						{
							return new IndexPath(j, i);
						}
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Equal when both sides are the same reference or share a variant id, and the hash uses
		/// only that id, which keeps Equals and GetHashCode consistent.
		/// </summary>
		private class SideGameTemplateVariantComparer : IEqualityComparer<SideGameTemplateVariantBase>
		{
			public bool Equals(SideGameTemplateVariantBase lhs, SideGameTemplateVariantBase rhs)
			{
				if (ReferenceEquals(lhs, rhs)) return true;

				if (lhs is null || rhs is null) return false;

				return lhs.SideGameTemplateVariantId == rhs.SideGameTemplateVariantId;
			}

			public int GetHashCode(SideGameTemplateVariantBase obj)
			{
				return obj.SideGameTemplateVariantId.GetHashCode();
			}
		}
	}
}
