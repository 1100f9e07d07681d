// Stands in for Java.Interop's ExportFieldAttribute: marks a static method whose value Java reads
// as a static field (a Parcelable's CREATOR). Nothing reads it here.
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
