// Stand-in for Mono.Android's Android.App types. Only the members that the project's files call.
using System;
using Android.Content;
using Android.Runtime;

namespace Android.App
{
    [Register ("android/app/Activity", DoNotGenerateAcw = true)]
    public partial class Activity : ContextWrapper
    {
        public Activity () : base ((Context) null)
        {
        }

        protected Activity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }
}
