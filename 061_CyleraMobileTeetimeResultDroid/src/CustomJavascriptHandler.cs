/*
 * Bridges page JavaScript to native code by passing each call on to an ICustomJavaScriptHandler.
 */
using System;
using Android.Widget;
using Android.Webkit;
using Java.Interop;
using Android.Graphics;
using Android.Runtime;
using Java.Lang;

namespace Cylera.Mobile.TeetimeResult.Droid
{
    public class CustomJavascriptHandler : Java.Lang.Object
    {
        protected ICustomJavaScriptHandler handler;
        public CustomJavascriptHandler() { }
        /// <summary>
        /// The runtime uses this constructor to wrap an existing Java instance; it and the
        /// parameterless one leave handler null.
        /// </summary>
        public CustomJavascriptHandler(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        public CustomJavascriptHandler(ICustomJavaScriptHandler handler)
        {
            this.handler = handler;
        }

        [Export]
        [JavascriptInterface]
        public virtual void OnJavascriptCall(string key)
        {
            handler.OnJavascriptCall(key);
        }
    }
}
