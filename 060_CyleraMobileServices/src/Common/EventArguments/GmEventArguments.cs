/*
 * Five EventArgs subclasses, each carrying one value of a single type, set once in the constructor
 * and exposed as a readonly public field.
 */
namespace Cylera.Mobile.Services.Common.EventArguments
{
	using System;

	public class IntEventArgs : EventArgs
	{
		public readonly int Value;
		public IntEventArgs(int i)
		{
			Value = i;
		}
	}

	public class StringEventArgs : EventArgs
	{
		public readonly string Value;
		public StringEventArgs(string s)
		{
			Value = s;
		}
	}

	public class BoolEventArgs : EventArgs
	{
		public readonly bool Value;
		public BoolEventArgs(bool b)
		{
			Value = b;
		}
	}

	public class FloatEventArgs : EventArgs
	{
		public readonly float Value;
		public FloatEventArgs(float f)
		{
			Value = f;
		}
	}

	public class DoubleEventArgs : EventArgs
	{
		public readonly double Value;
		public DoubleEventArgs(double d)
		{
			Value = d;
		}
	}
}
