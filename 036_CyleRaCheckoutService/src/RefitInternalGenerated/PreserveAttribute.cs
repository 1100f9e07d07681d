/*
 * Declares a sealed attribute that can be applied to types, constructors, delegates, fields,
 * methods, properties and events; it carries two public boolean fields, AllMembers and
 * Conditional, and has no behavior of its own.
 */
using System;
using System.Net.Http;
using System.Runtime.CompilerServices;

using Refit;

namespace RefitInternalGenerated
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Constructor | AttributeTargets.Delegate | AttributeTargets.Enum | AttributeTargets.Interface | AttributeTargets.Event | AttributeTargets.Field | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Struct)]
    public sealed class PreserveAttribute : System.Attribute
    {
        public bool AllMembers;
        public bool Conditional;
    }
}
