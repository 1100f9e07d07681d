/*
 * Bridges calls from page JavaScript to a managed ICustomJavaScriptHandler, forwarding each key
 * string that reaches OnJavascriptCall to the handler supplied at construction.
 */
using System;
using Android.Runtime;
using Android.Webkit;
using Java.Interop;
using Cylera.Mobile.TeetimeResult.Droid;
namespace CyleRa.Checkout.Droid.ViewHolders
{
    public class CustomJavascriptHandler : Java.Lang.Object
    {
        protected ICustomJavaScriptHandler handler;
        public CustomJavascriptHandler()
        {

        }
        /// <summary>
        /// Lets the runtime wrap an existing Java peer. The handler is only set by the
        /// single-argument constructor.
        /// </summary>
        public CustomJavascriptHandler(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        //Actual constr
        public CustomJavascriptHandler(ICustomJavaScriptHandler handler)
        {
            this.handler = handler;
        }

        /// <summary>
        /// Both attributes expose this method to page script. The WebView may call it off the UI
        /// thread.
        /// </summary>
        [Export]
        [JavascriptInterface]
        public virtual void OnJavascriptCall(String key)
        {
            //pass the events tnrough
            handler.OnJavascriptCall(key);
        }
    }
}
