/*
 * Declares a sealed attribute with no logic and two boolean flag fields that default to false. It
 * can mark classes, structs, interfaces, enums, delegates and most member kinds.
 */
#pragma warning disable
using System;

namespace RefitInternalGenerated
{
    [AttributeUsage(
        AttributeTargets.Class | AttributeTargets.Constructor |
        AttributeTargets.Delegate | AttributeTargets.Enum |
        AttributeTargets.Event | AttributeTargets.Field |
        AttributeTargets.Interface | AttributeTargets.Method |
        AttributeTargets.Property | AttributeTargets.Struct
        )]
    sealed class PreserveAttribute : Attribute
    {
        public bool AllMembers;
        public bool Conditional;
    }
}
#pragma warning restore
