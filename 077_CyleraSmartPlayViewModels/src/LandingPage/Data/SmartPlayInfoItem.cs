/*
 * Collapsible landing-page info block with a main title, a subtitle and a description. A touch
 * runs ToggleCollapsedAction.
 */
using System;
using System.Drawing;

namespace Cylera.Smart.Play.ViewModels.LandingPage.Data
{
    public class SmartPlayInfoItem : LandingPageItem
    {
        public string Description { get; set; }
        public string MainTitle { get; set; }
        public string SubTitle { get; set; }
        /// <summary>
        /// Set only by the constructor and by outside callers. Touching runs the toggle action but
        /// does not flip this flag itself.
        /// </summary>
        public bool Collapsed { get; set; }
        public Action ToggleCollapsedAction { get; }

        public SmartPlayInfoItem(string mainTitle, string subTitle, string description, bool collapsed, Color textColor, Action toggleCollapsedAction) : base(textColor)
        {
            Description = description;
            MainTitle = mainTitle;
            SubTitle = subTitle;
            Collapsed = collapsed;
            ToggleCollapsedAction = toggleCollapsedAction;
        }

        public override void TouchLandingPageItem()
        {
            ToggleCollapsedAction?.Invoke();
        }
    }
}
