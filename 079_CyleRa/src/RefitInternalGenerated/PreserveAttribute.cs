/*
 * Declares an attribute with no logic that can be placed on classes, structs, enums, interfaces,
 * delegates and most kinds of member. Its two boolean fields can only be set as named arguments.
 */
using System;

namespace RefitInternalGenerated
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Constructor 
                    | AttributeTargets.Enum | AttributeTargets.Event | AttributeTargets.Field | 
                    AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Delegate | 
                    AttributeTargets.Property | AttributeTargets.Struct)]
    sealed class PreserveAttribute : Attribute
    {
        #pragma warning disable 0649
        /// <summary>
        /// These fields are only assigned through named arguments where the attribute is applied,
        /// which is why warning 0649 (field never assigned) is silenced around them.
        /// </summary>
        public bool AllMembers;
        public bool Conditional;
        #pragma warning restore 0649
        public PreserveAttribute() {}
    }
}
