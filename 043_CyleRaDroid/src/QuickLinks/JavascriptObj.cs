/*
 * Passes messages from the page's JavaScript to .NET by invoking whatever callback its owner
 * assigns, when script calls PostMessage.
 */
using System;
using Android.Webkit;
using Java.Interop;

namespace CyleRa.Droid.QuickLinks
{
    public class JavascriptObj : Java.Lang.Object
    {
        public Action<string> OnPostMessageAction { protected get; set; }

        [Export]
        [JavascriptInterface]
        public virtual void PostMessage(string message)
        {
            OnPostMessageAction?.Invoke(message);
        }
    }
}
