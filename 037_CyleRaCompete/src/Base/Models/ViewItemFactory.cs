/*
 * Builds view items from two presets: plain items that are not clickable, and list items that are
 * clickable, have a Detail decoration and take an optional click handler. The two-type overloads
 * also set Data.
 */
using System;

namespace CyleRa.Compete.Base.Models
{
	public static class ViewItemFactory
	{
		public static T Create<T>() where T : ViewItem, new()
		{
			return new T() {Clickable = false};
		}

		public static T Create<T, U>(U @object) where T : ViewItem<U>, new()
		{
			var viewitem = Create<T>();
			viewitem.Data = @object;
			return viewitem;
		}

		public static T CreateForList<T>(Action clickHandler = null) where T : ViewItem, new()
		{
			// With a null handler the item is still clickable, but TriggerOnClick finds no Click
			// and does nothing.
			return new T() {Clickable = true, Click = clickHandler}.SetDetailDecoration();
		}

		public static T CreateForList<T, U>(U @object, Action clickHandler = null) where T : ViewItem<U>, new()
		{
			var toReturn = CreateForList<T>(clickHandler);
			toReturn.Data = @object;
			return toReturn;
		}
	}
}
