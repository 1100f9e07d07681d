/*
 * Adds a player summary to the round scorecard view model. Position, to-par, thru and total texts
 * come from the player view manager's PlayerInfo. Each text falls back to a placeholder when the
 * info is missing, and ScorecardUtil formats the to-par value.
 */
using System;
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.CoursePlay.Util;
using CyleRa.Compete.Util;

namespace CyleRa.Compete.CoursePlay.ViewModels
{
    public class RoundScorecardPlayerViewModel : RoundScorecardViewModel
    {
        protected IRoundScorecardPlayerViewManager PlayerViewManager { get; }

        /// <summary>
        /// When PlayerInfo is null the conditional gives null, so the placeholder is shown.
        /// </summary>
        public string PositionText => PlayerViewManager.PlayerInfo?.Position.ToString() ?? TextResource.ValuePlaceholder;
        public string ToParText => ScorecardUtil.GetToParText(PlayerViewManager?.PlayerInfo?.ToPar);
        public string ThruText => PlayerViewManager.PlayerInfo?.Thru ?? TextResource.ValuePlaceholder;
        public string TotalText => PlayerViewManager.PlayerInfo?.Total ?? TextResource.ValuePlaceholder;

        public RoundScorecardPlayerViewModel(IRoundScorecardPlayerViewManager viewManager) : base(viewManager)
        {
            PlayerViewManager = viewManager ?? throw new ArgumentNullException(nameof(viewManager));
        }
    }
}
