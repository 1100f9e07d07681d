// Stand-in for the Kotlin standard library's Java binding (Xamarin.Kotlin.StdLib): the function
// interface, constructor marker and class reference that the bound SDKs name.
using System;
using Android.Runtime;
using Java.Interop;

namespace Kotlin.Jvm.Functions
{
    [Register ("kotlin/jvm/functions/Function0", "", "Kotlin.Jvm.Functions.IFunction0Invoker")]
    public partial interface IFunction0 : IJavaObject, IJavaPeerable
    {
        Java.Lang.Object Invoke ();
    }
}

namespace Kotlin.Jvm.Internal
{
    [Register ("kotlin/jvm/internal/DefaultConstructorMarker", DoNotGenerateAcw = true)]
    public sealed partial class DefaultConstructorMarker : Java.Lang.Object
    {
        DefaultConstructorMarker (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }
}

namespace Kotlin.Reflect
{
    [Register ("kotlin/reflect/KClass", "", "Kotlin.Reflect.IKClassInvoker")]
    public partial interface IKClass : IJavaObject, IJavaPeerable
    {
        string QualifiedName { get; }
        string SimpleName { get; }
    }
}
