/*
 * Wraps an Action<View> as a Java click listener so a lambda can be passed where Android expects
 * View.IOnClickListener.
 */
using Android.Views;
using Java.Lang;
using System;

namespace CyleRa.Droid.Listeners
{
    public class ViewOnClickListener : Java.Lang.Object, View.IOnClickListener
    {
        private readonly Action<View> onClick;

        public ViewOnClickListener(Action<View> onClick)
        {
            this.onClick = onClick;
        }

        public void OnClick(View v)
        {
            onClick(v);
        }
    }
}
