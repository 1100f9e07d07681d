/*
 * Keeps the list of golfer score rows for the selected hole and lets the user open score entry
 * from a row. The constructor subscribes to the round game manager's events. Any game update,
 * score change or hole change rebuilds the whole list from the manager's current round game and
 * selected hole, then tells the view on the UI thread. The main player's row comes first, followed
 * by one row for each other round with a main customer profile. Clicking a row of an unfinalized
 * round opens the score update view when that round shares the main player's tee group, and shows
 * an alert otherwise.
 */
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.CoursePlay.Util;
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.Base.ViewModels;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.Services.CoursePlay.Models;
using CyleRa.Compete.Services.CoursePlay.Util;
using CyleRa.Compete.Services.GraphApi.Models;
using CyleRa.Compete.Services.ScoringEngine.Models;
using CyleRa.Compete.Services.ScoringEngine.Util;
using CyleRa.Compete.Util;
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound;
using CyleRa.Compete.Alerts.Models;
using CyleRa.Social.Media;
using System;
using System.Collections.Generic;

namespace CyleRa.Compete.CoursePlay.ViewModels
{
    public class RoundScoringGolfersViewModel : BaseViewModel
    {
        #region Properties

        protected IRoundScoringGolfersViewManager ViewManager { get; }
        protected IRoundGameManager RoundGameManager { get; }
        protected IBitmapPhotoRepository PhotoRespository { get; }

        public IList<GolferScoreItem> GolferScoreItems { get; protected set; }

        #endregion

        #region Construction

        public RoundScoringGolfersViewModel(IRoundScoringGolfersViewManager viewManager,
            IRoundGameManager roundGameManager, IBitmapPhotoRepository photoRepository) : base(viewManager)
        {
            ViewManager = viewManager ?? throw new ArgumentNullException(nameof(viewManager));
            RoundGameManager = roundGameManager ?? throw new ArgumentNullException(nameof(roundGameManager));
            PhotoRespository = photoRepository ?? throw new ArgumentNullException(nameof(photoRepository));

            // Removing the handlers before adding them keeps each handler attached once, so a
            // single event does not rebuild the list twice.
            UnregisterEvents();
            RegisterEvents();
        }

        #endregion

        #region Methods

        public override void Dispose()
        {
            base.Dispose();

            // Detaching the handlers stops later manager events from rebuilding the list and
            // calling the view after disposal.
            UnregisterEvents();
        }

        public void UpdateScore(ScoreUpdateRequest scoreUpdateRequest)
        {
            // The score update runs as a loading task and rebuilds no rows itself; rows refresh
            // only when the manager raises one of the subscribed events.
            ExecuteLoadingTask(async () => {
                await RoundGameManager.UpdateScoresAsync(scoreUpdateRequest);
            }, true);
        }

        public override void HandleError(Exception error)
        {
            // Errors that the shared error utility reports as handled stop here, and only the rest
            // fall through to the base view model's handling.
            if (!ErrorUtil.TryHandleError(error, null))
            {
                base.HandleError(error);
            }
        }

        #endregion

        #region Event Handlers

        protected void RegisterEvents()
        {
            RoundGameManager.RoundGameLoaded += OnRoundGameLoaded;
            // The game-updated and score-changed events share one handler, and both end in a full
            // rebuild of the rows.
            RoundGameManager.RoundGameUpdated += OnRoundScoreChanged;
            RoundGameManager.RoundScoreChanged += OnRoundScoreChanged;
            RoundGameManager.SelectedHoleChanged += OnSelectedHoleChanged;
        }

        protected void UnregisterEvents()
        {
            RoundGameManager.RoundGameLoaded -= OnRoundGameLoaded;
            RoundGameManager.RoundGameUpdated -= OnRoundScoreChanged;
            RoundGameManager.RoundScoreChanged -= OnRoundScoreChanged;
            RoundGameManager.SelectedHoleChanged -= OnSelectedHoleChanged;
        }

        protected void OnRoundGameLoaded(object sender, EventArgs e)
        {
        }

        protected void OnRoundGameUpdated(object sender, EventArgs e)
        {
            UpdateGolferScoreItems();
        }

        protected void OnRoundScoreChanged(object sender, EventArgs e)
        {
            OnRoundGameUpdated(sender, e);
        }

        protected void OnSelectedHoleChanged(object sender, EventArgs e)
        {
            OnRoundGameUpdated(sender, e);
        }

        protected void UpdateGolferScoreItems()
        {
            RoundGame game = RoundGameManager.RoundGame;
            int? selectedHole = RoundGameManager.SelectedHole;

            // Without a loaded game or a selected hole there is nothing to show, so the previous
            // list and the view are left as they were.
            if (game == null || !selectedHole.HasValue)
            {
                return;
            }

            // Rows are built in a new local list that replaces GolferScoreItems in a single
            // assignment, rather than editing the list the view may be showing.
            IList<GolferScoreItem> items = new List<GolferScoreItem>();

            CustomerBase mainCustomerProfile = game?.PlayerRound?.GetMainCustomerProfile();
            if (mainCustomerProfile != null)
            {
                items.Add(ToGolferScoreItem(mainCustomerProfile, game?.PlayerRound, selectedHole.Value));
            }

            if (game?.OtherRounds != null)
            {
                // Null rounds and rounds without a main customer profile are skipped, so there can
                // be fewer rows than rounds.
                foreach (var round in game.OtherRounds)
                {
                    var otherCustomerProfile = round?.GetMainCustomerProfile();
                    if (otherCustomerProfile != null)
                    {
                        items.Add(ToGolferScoreItem(otherCustomerProfile, round, selectedHole.Value));
                    }
                }
            }

            GolferScoreItems = items;

            RunOnUiThread(ViewManager.OnPlayerScoresUpdated);
        }

        protected GolferScoreItem ToGolferScoreItem(CustomerBase customerProfile, PlayerRoundDetail playerRound, int selectedHole)
        {
            // The defaults describe a hole with no score yet: placeholder text, no image and the
            // enter-score action.
            string scoreText = TextResource.ValuePlaceholder;
            ScoreImage scoreImage = ScoreImage.None;
            string actionText = TextResource.EnterScore;
            string photoUrl = PhotoRespository.GetPhotoWebUrl(customerProfile.AvatarUri);
            PlayerRoundHole hole = playerRound?.GetRoundHole(selectedHole);
            int? actualScore = hole?.GetGrossToPar();
            int? strokes = hole?.GetGrossScore();

            // Both the to-par value and the gross strokes are needed; for example 5 strokes at +1
            // to par shows "5", switches to the edit action and picks the image for +1.
            if (actualScore.HasValue && strokes.HasValue)
            {
                scoreText = $"{strokes.Value}";
                actionText = TextResource.EditScore;
                scoreImage = ScoreImageUtil.GetScoreImage(actualScore.Value);
            }

            GolferScoreItem item = new GolferScoreItem()
            {
                Data = customerProfile,
                UserPhotoUrl = photoUrl,
                ScoreText = scoreText,
                ScoreImage = scoreImage,
                ActionText = actionText,
                Enabled = false
            };

            // Rows start disabled, so a finalized round shows its score but cannot be clicked.
            if (!playerRound.IsFinalized)
            {
                item.Enabled = true;
                item.Clickable = true;

                // Only rounds in the main player's tee group open score entry; a row from another
                // group is still clickable but shows the group alert instead.
                if (playerRound.TeeGroupId == RoundGameManager.RoundGame?.PlayerRound?.TeeGroupId)
                {
                    item.Click = () =>
                    {
                        UpdateGolferScore(playerRound, selectedHole);
                    };
                }
                else
                {
                    item.Click = () =>
                    {
                        ShowGolferScoreGroupMessageValidation();
                    };
                }
            }

            return item;
        }

        protected void UpdateGolferScore(PlayerRoundDetail playerRound, int holeNumber)
        {
            // The change context for this round and hole is built first, then handed to the score
            // update view on the UI thread.
            var scoreChangeContext = playerRound?.CreateScoreChangeContext(holeNumber);

            RunOnUiThread(() =>
            {
                ViewManager.ShowScoreUpdateView(scoreChangeContext);
            });
        }

        protected void ShowGolferScoreGroupMessageValidation()
        {
            var alert = new Alert.Builder()
               .SetMessage("You may only score for players in your group.")
               .AddAction("Cancel", AlertActionStyle.Default, null)
               .Build();
            PresentAlert(alert);
        }

        #endregion
    }
}
