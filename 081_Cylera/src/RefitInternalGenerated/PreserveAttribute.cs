/*
 * Declares an internal marker attribute with two boolean flags and no logic of its own.
 */
namespace RefitInternalGenerated
{
	using global::System;

	/// <summary>
	/// Assemblies, parameters and return values are not among the allowed targets, so applying the
	/// attribute there fails to compile.
	/// </summary>
	[global::System.AttributeUsage(global::System.AttributeTargets.Class | global::System.AttributeTargets.Constructor | global::System.AttributeTargets.Delegate | global::System.AttributeTargets.Enum | global::System.AttributeTargets.Event | global::System.AttributeTargets.Field | global::System.AttributeTargets.Interface | global::System.AttributeTargets.Method | global::System.AttributeTargets.Property | global::System.AttributeTargets.Struct)]
	internal sealed class PreserveAttribute : global::System.Attribute
	{
		public bool AllMembers;
		public bool Conditional;
	}
}
