/*
 * Wraps an Achievement as a ViewItem and exposes display strings; each string is null when the
 * wrapped achievement is null.
 */
using CyleRa.Compete.Base.Models;

namespace CyleRa.Compete.Achievements.Model
{
    public class AchievementViewItem : ViewItem
    {
        public Achievement Achievement { get; }
        public string NameText => Achievement?.Name;
        public string DescriptionText => Achievement?.Description;
        /// <summary>
        /// Null when there is no date; otherwise the date in the "MMM d yyyy" format under the
        /// current culture, after the "Earned on " prefix.
        /// </summary>
        public string DateEarnedText => Achievement?.DateEarned == null ? null : "Earned on " + Achievement.DateEarned.Value.ToString("MMM d yyyy");

        public AchievementViewItem(Achievement achievement)
        {
            Achievement = achievement;
        }
    }
}
