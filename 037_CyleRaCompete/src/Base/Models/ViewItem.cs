/*
 * Base model for a list row that carries a decoration, a clickable flag, an enabled flag (true
 * unless changed) and a click action; ViewItem<T> adds a data payload that Value reads back.
 */
using System;

namespace CyleRa.Compete.Base.Models
{
	public abstract class ViewItem
	{
#region Nested Objects / Constants

		public enum DecorationStyle
		{
			None,
			Detail,
			Informative,
			Unchecked,
			Checked,
			Add,
			Remove,
			Right,
			SelectedRight
		}

#endregion
#region Properties

		public DecorationStyle Decoration { get; set; }
		public bool Clickable { get; set; }
		public Action Click { get; set; }
		public bool Enabled { get; set; } = true;

#endregion
#region Constructor

		protected ViewItem()
		{
		}

#endregion
#region Methods

		/// <summary>
		/// Invokes Click only if Clickable or force is true, and does nothing when Click is null.
		/// </summary>
		public virtual void TriggerOnClick(bool force = false)
		{
			if (Clickable || force)
				Click?.Invoke();
		}

#endregion
	}

	public class ViewItem<T> : ViewItem
	{
#region Properties

		public T Data { get; set; }

		public T Value => Data;

#endregion
#region Constructors

		public ViewItem() : base() { }

		public ViewItem(T @object)
		{
			this.Data = @object;
		}

#endregion
	}
}
