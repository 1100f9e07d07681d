/*
 * A titled list of view items that is created on first add; IsEmpty treats a missing list the same
 * as an empty one, so callers need no null check.
 */
using System.Collections.Generic;

namespace CyleRa.Compete.Base.Models
{
	public class ViewGroup<ItemType> where ItemType : ViewItem
	{
		public string Title { get; set; }
		public List<ItemType> Items { get; set; }

		public void AddItem(ItemType viewItem)
		{
			if (Items == null) Items = new List<ItemType>();
			Items?.Add(viewItem);
		}

		public void AddItems(IEnumerable<ItemType> viewItems)
		{
			if (Items == null) Items = new List<ItemType>();
			Items?.AddRange(viewItems);
		}

		public bool IsEmpty
		{
			get => (Items?.Count ?? 0) == 0;
		}
	}

	/// <summary>
	/// Non-generic shorthand for a group of plain ViewItem instances.
	/// </summary>
	public class ViewGroup : ViewGroup<ViewItem> { }
}
