using System;

namespace InputMask
{
	/// <summary>
	/// A mask value listener that hands each change (mask filled, extracted value, formatted value)
	/// to a delegate.
	/// </summary>
	public class ValueListener : Java.Lang.Object, MaskedTextChangedListener.IValueListener
	{
		readonly Action<bool, string, string> onTextChanged;

		public ValueListener(Action<bool, string, string> onTextChanged)
		{
			this.onTextChanged = onTextChanged;
		}

		public void OnTextChanged(bool maskFilled, string extractedValue, string formattedValue)
		{
			onTextChanged?.Invoke(maskFilled, extractedValue, formattedValue);
		}
	}
}
