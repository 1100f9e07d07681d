/*
 * Fluent setters for a view item's clickability and decoration. Each returns the same item typed
 * as T, so calls can be chained without losing the subclass type.
 */
namespace CyleRa.Compete.Base.Models
{
	public static class ViewItemExtensions
	{
		public static T SetClickable<T>(this T item, bool clickable) where T : ViewItem
		{
			item.Clickable = clickable;
			return item;
		}

		public static T ClearDecoration<T>(this T item) where T : ViewItem
		{
			item.Decoration = ViewItem.DecorationStyle.None;
			return item;
		}

		public static T SetDetailDecoration<T>(this T item) where T : ViewItem
		{
			item.Decoration = ViewItem.DecorationStyle.Detail;
			return item;
		}

		public static T SetInfoDecoration<T>(this T item) where T : ViewItem
		{
			item.Decoration = ViewItem.DecorationStyle.Informative;
			return item;
		}

		/// <summary>
		/// True maps to Checked and false to Unchecked.
		/// </summary>
		public static T SetCheckedDecoration<T>(this T item, bool isChecked) where T : ViewItem
		{
			item.Decoration = isChecked ? ViewItem.DecorationStyle.Checked : ViewItem.DecorationStyle.Unchecked;
			return item;
		}
	}
}
