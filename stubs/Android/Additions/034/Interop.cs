// Stands in for Mono.Android's Java.Interop.ExportFieldAttribute: marks a static method whose
// result Java reads as a static field of the given name (a Parcelable's CREATOR).
using System;

namespace Java.Interop
{
    [AttributeUsage (AttributeTargets.Method, AllowMultiple = false)]
    public sealed partial class ExportFieldAttribute : Attribute
    {
        public ExportFieldAttribute (string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
