// Stand-in for the Facebook Android SDK's login (Xamarin.Facebook, Xamarin.Facebook.Login,
// Xamarin.Facebook.Login.Widget): a sign-in service. The login button keeps its behaviour and
// permissions; the login manager hands results to the callbacks registered with a callback
// manager. No one is signed in here, so no result arrives unless one is delivered to it.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;

namespace Xamarin.Facebook
{
    public class FacebookException : Java.Lang.Exception
    {
        public FacebookException (string message) : base (message)
        {
        }
    }

    public interface IFacebookCallback : IJavaObject
    {
        void OnCancel ();
        void OnError (FacebookException error);
        void OnSuccess (Java.Lang.Object result);
    }

    public interface ICallbackManager : IJavaObject
    {
    }

    public static class CallbackManagerFactory
    {
        public static ICallbackManager Create () => new CallbackManager ();

        class CallbackManager : Java.Lang.Object, ICallbackManager
        {
        }
    }
}

namespace Xamarin.Facebook.Login
{
    public enum LoginBehavior
    {
        NativeWithFallback,
        NativeOnly,
        WebOnly,
    }

    public class LoginResult : Java.Lang.Object
    {
    }

    public class LoginManager : Java.Lang.Object
    {
        readonly List<KeyValuePair<ICallbackManager, IFacebookCallback>> callbacks = new List<KeyValuePair<ICallbackManager, IFacebookCallback>> ();

        public static LoginManager Instance { get; } = new LoginManager ();

        public void RegisterCallback (ICallbackManager callbackManager, IFacebookCallback callback)
        {
            callbacks.Add (new KeyValuePair<ICallbackManager, IFacebookCallback> (callbackManager, callback));
        }
    }
}

namespace Xamarin.Facebook.Login.Widget
{
    public class LoginButton : Android.Widget.Button
    {
        public LoginButton (Context context) : base (context)
        {
        }

        public LoginBehavior LoginBehavior { get; set; }

        public IList<string> ReadPermissions { get; private set; } = new List<string> ();

        public void SetReadPermissions (params string[] permissions)
        {
            ReadPermissions = new List<string> (permissions);
        }
    }
}
