// Stand-in for Mono.Android's Android.Text types that the project names: ITextWatcher, IEditable,
// INoCopySpan. Only the members that the project's files call.
using System;
using Android.Runtime;
using Java.Lang;

namespace Android.Text
{
    [Register ("android/text/NoCopySpan", "", "Android.Text.INoCopySpanInvoker")]
    public partial interface INoCopySpan : IJavaObject, Java.Interop.IJavaPeerable
    {
    }

    [Register ("android/text/TextWatcher", "", "Android.Text.ITextWatcherInvoker")]
    public partial interface ITextWatcher : INoCopySpan
    {
        void AfterTextChanged (IEditable s);
        void BeforeTextChanged (ICharSequence s, int start, int count, int after);
        void OnTextChanged (ICharSequence s, int start, int before, int count);
    }

    [Register ("android/text/Editable", "", "Android.Text.IEditableInvoker")]
    public partial interface IEditable : ICharSequence
    {
    }
}
