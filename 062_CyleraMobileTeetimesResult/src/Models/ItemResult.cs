/*
 * Abstract base for result list items, holding an id fixed at construction, a settable click
 * callback, a list index and an optional display hook.
 */
using System;

namespace Cylera.Mobile.TeetimesResult.Models
{
    public abstract class ItemResult
    {
		public string Id { get; private set; }
		public Action<ItemResult> Click { get; set; }
		public Action<ItemResult, bool> WillDisplayAction { get; set; }
		public int Index { get; set; }

        public ItemResult(string id, Action<ItemResult> click)
		{
			this.Id = id;
			this.Click = click;
		}

		/// <summary>
		/// Passes this item and the fromMap flag to WillDisplayAction, and does nothing when no
		/// action is set.
		/// </summary>
		public virtual void WillDisplay(bool fromMap)
		{
			if (WillDisplayAction != null) {
				WillDisplayAction (this, fromMap);
			}
		}
    }
}
