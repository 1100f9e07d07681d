/*
 * Base for the scores-and-games screens, which show either a scorecard or side games. Activating
 * the view reloads it: the subclass's GetRoundData runs inside a loading task, then the view
 * manager refreshes the UI and the view mode. Subclasses say how many side games exist, and that
 * count decides the title, whether the mode toggle is hidden and which modes are allowed.
 */
using System.Threading.Tasks;
using CyleRa.Compete.Base.ViewModels;
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.Util;

namespace CyleRa.Compete.CoursePlay.ViewModels
{
    public abstract class BaseScoresGamesViewModel : BaseViewModel
    {
        protected IScoresGamesViewManager ViewManager => BaseViewManager as IScoresGamesViewManager;

        protected abstract int SideGamesCount { get; }

        protected abstract Task GetRoundData();

        /// <summary>
        /// Example: SideGamesCount 0 gives HasSideGames false, which hides the toggle and gives the
        /// Scorecard title.
        /// </summary>
        public string TitleText => !ViewModeToggleHidden ? TextResource.ScoresAndGames : TextResource.Scorecard;
        public ScoresGamesViewMode ViewMode { get; protected set; }

        public bool HasSideGames => SideGamesCount > 0;
        public bool ViewModeToggleHidden => !HasSideGames;

        public BaseScoresGamesViewModel(IScoresGamesViewManager viewManager) : base(viewManager)
        {
        }

        public override void ViewActivated()
        {
            base.ViewActivated();
            ReloadView();
        }

        public void SetViewMode(ScoresGamesViewMode viewMode)
        {
            // Without side games the mode stays fixed, and ReloadView has already set it to
            // Scorecard.
            if (ViewModeToggleHidden)
            {
                return;
            }

            if (ViewMode != viewMode)
            {
                ViewMode = viewMode;
                RunOnUiThread(ViewManager.OnViewModeChanged);
            }
        }

        protected void ReloadView()
        {
            ExecuteLoadingTask(async () =>
            {
                await GetRoundData();

                // Forcing Scorecard here stops a view with no side games from staying in a mode
                // chosen earlier.
                if (!HasSideGames)
                {
                    ViewMode = ScoresGamesViewMode.Scorecard;
                }

                RunOnUiThread(ViewManager.UpdateUi);
                // Each reload raises OnViewModeChanged, even when the mode did not change, unlike
                // SetViewMode.
                RunOnUiThread(ViewManager.OnViewModeChanged);
            }, true);
        }
    }
}
