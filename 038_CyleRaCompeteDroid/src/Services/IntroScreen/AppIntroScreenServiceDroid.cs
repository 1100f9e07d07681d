/*
 * Android storage for the intro-screen service. A key is marked as seen by writing it into a
 * private shared-preferences file, and the same key is used to read it back. A notification
 * permission request only invokes its callback.
 */
using System;
using Android.App;
using Android.Content;
using CyleRa.Compete.Services.IntroScreen;

namespace CyleRa.Compete.Droid.Services.IntroScreen
{

    /// <summary>
    /// Android service.
    /// </summary>
    public class AppIntroScreenServiceDroid : BaseAppIntroScreenService
    {
        // Shared Preferences
        protected const string PREFERENCES_NAME = "IntroScreenPreferences";

        public override void RequestNotificationPermissions(Action callBack, Action<Exception> onError)
        {
            // No permission is actually requested: the callback runs at once and onError is never
            // called.
            callBack?.Invoke();
        }
        
        #region Storage and Caching
        
        protected override string ReadCachedKey(string firstInstallKey)
        {
            ISharedPreferences pref = Application.Context.GetSharedPreferences(PREFERENCES_NAME, FileCreationMode.Private);
            // Returns an empty string for a key that was never saved. A saved key reads back as
            // itself, because SaveKeyInCache stores the key as its own value.
            return pref.GetString(firstInstallKey, "");           
        }

        protected override void SaveKeyInCache(string firstInstallKey)
        {
            ISharedPreferences pref = Application.Context.GetSharedPreferences(PREFERENCES_NAME, FileCreationMode.Private);
            ISharedPreferencesEditor editor = pref.Edit();
            editor.PutString(firstInstallKey, firstInstallKey);
            // Apply writes to disk asynchronously but updates the in-memory preferences at once,
            // so an immediate ReadCachedKey already sees the key.
            editor.Apply();
        }

        #endregion
    }
}
