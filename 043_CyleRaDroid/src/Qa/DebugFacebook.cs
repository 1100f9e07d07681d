/*
 * Sets up a Facebook LoginButton to ask only for the public profile permission, preferring the
 * native app with a fallback. It then registers a callback with the shared LoginManager through a
 * freshly created callback manager. FacebookCallback adapts the SDK callback interface to three
 * settable delegates, invokes each only if it was assigned, and casts the success result to the
 * requested Java type.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Graphics;
using Android.Net;
using Android.Views;
using Java.Interop;
using Xamarin.Facebook;
using Xamarin.Facebook.Login;
using Xamarin.Facebook.Login.Widget;

namespace CyleRa.Droid.Qa
{
    public class DebugFacebook
    {
        public DebugFacebook(LoginButton facebookLogin)
        {
            List<string> facebookPermissions = new List<string> { "public_profile" };

            facebookLogin.LoginBehavior = LoginBehavior.NativeWithFallback;
            facebookLogin.SetReadPermissions(facebookPermissions.ToArray());

            ICallbackManager facebookCallbackManager = CallbackManagerFactory.Create();

            var facebookCallback = new FacebookCallback<LoginResult>
            {
                HandleSuccess = delegate (LoginResult loginResult) { },
                HandleCancel = delegate () { },
                HandleError = delegate (FacebookException loginError) { }
            };

            LoginManager.Instance.RegisterCallback(facebookCallbackManager, facebookCallback);
        }
    }

    class FacebookCallback<TResult> : Java.Lang.Object, IFacebookCallback where TResult : Java.Lang.Object
    {
        public Action HandleCancel { get; set; }
        public Action<FacebookException> HandleError { get; set; }
        public Action<TResult> HandleSuccess { get; set; }

        public void OnCancel()
        {
            HandleCancel?.Invoke();
        }

        public void OnError(FacebookException error)
        {
            HandleError?.Invoke(error);
        }

        public void OnSuccess(Java.Lang.Object result)
        {
            // JavaCast reinterprets the untyped Java object as TResult, which is LoginResult for
            // the callback built above.
            HandleSuccess?.Invoke(result.JavaCast<TResult>());
        }
    }
}
