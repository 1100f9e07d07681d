// Stand-in for Mono.Android's Android.Util types that the project names: IAttributeSet (the
// attributes a layout gives a view). Only the members that the project's files call.
using System;
using Android.Runtime;

namespace Android.Util
{
    [Register ("android/util/AttributeSet", "", "Android.Util.IAttributeSetInvoker")]
    public partial interface IAttributeSet : IJavaObject, Java.Interop.IJavaPeerable
    {
        int AttributeCount { get; }
        string GetAttributeName (int index);
        string GetAttributeValue (int index);
    }
}
