/*
 * Describes a named action with a click callback, and Type starts as ItemActionType.Default.
 */
using System;

namespace CyleRa.Mobile.Social.ViewModels.ActivityFeed.Models
{
    public class ItemAction
    {
        public string Name { get; set; }

        public Action OnClick { get; set; }

        public ItemActionType Type { get; set; } = ItemActionType.Default;
    }
}
