/*
 * Exception type with three constructors, each passing its arguments unchanged to the matching
 * base Exception constructor.
 */
using System;

namespace Cylera.Mobile.TeetimesResult.Exceptions
{
	public class ModuleDependencyException : Exception
	{
		public ModuleDependencyException() :  base() { }
		public ModuleDependencyException(string message) : base(message) { }
		public ModuleDependencyException(string message, Exception innerException) : base(message, innerException) { }
	}
}
