using System;

namespace RefitInternalGenerated
{
    /// <summary>
    /// Specifies that the class or member to which this attribute is applied
    /// should be excluded from linker treatment.  Use this attribute if a
    /// class or member will only be accessed via reflection (e.g. via a dynamic
    /// language such as F# or IronPython) and the linker cannot detect its
    /// usage.
    /// </summary>
    [AttributeUsage(
         AttributeTargets.Class
       | AttributeTargets.Constructor
       | AttributeTargets.Enum
       | AttributeTargets.Event
       | AttributeTargets.Field
       | AttributeTargets.Method 
       | AttributeTargets.Interface
#if !SILVERLIGHT
       | AttributeTargets.Property
#endif
       | AttributeTargets.Parameter
       | AttributeTargets.Struct)]
    internal sealed class PreserveAttribute : System.Attribute
    {
        /// <summary>
        /// If <c>AllMembers</c> is set to true, applies the
        /// <c>[preserve]</c> attribute to all members of the class
        /// it is attached.  By default it is false.
        /// </summary>
        public bool AllMembers;

        /// <summary>
        /// If <c>Conditional</c> is true, applies the <c>[preserve]</c> attribute
        /// only if the application mentions the code.  This is very commonly used
        /// on classes that implement interfaces, as the class can be preserved only
        /// when the interface itself is mentioned in the application.
        /// </summary>
        public bool Conditional;
    }
}
