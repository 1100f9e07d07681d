/*
 * Declares an internal marker attribute that carries two boolean flags as metadata and has no
 * behavior of its own.
 */
using System;

namespace RefitInternalGenerated
{
    [global::System.AttributeUsage(global::System.AttributeTargets.Class | global::System.AttributeTargets.Interface | global::System.AttributeTargets.Enum | global::System.AttributeTargets.Delegate | global::System.AttributeTargets.Constructor | global::System.AttributeTargets.Method | global::System.AttributeTargets.Property | global::System.AttributeTargets.Field | global::System.AttributeTargets.Event | global::System.AttributeTargets.Struct)]
    internal sealed class PreserveAttribute : global::System.Attribute
    {
        /// <summary>
        /// These are public fields, so they are set with named arguments, as in
        /// [Preserve(AllMembers = true)].
        /// </summary>
        public bool AllMembers;
        public bool Conditional;
    }
}
