// Stands in for AndroidX.AppCompat.Widget (Xamarin.AndroidX.AppCompat): the switch
// that the tee-time results screens use.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace AndroidX.AppCompat.Widget
{
    [Register ("androidx/appcompat/widget/SwitchCompat", DoNotGenerateAcw = true)]
    public partial class SwitchCompat : CompoundButton
    {
        public SwitchCompat (Context context) : base (context) { }
        public SwitchCompat (Context context, IAttributeSet attrs) : base (context, attrs) { }
    }
}
