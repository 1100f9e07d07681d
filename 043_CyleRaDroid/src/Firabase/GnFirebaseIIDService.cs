/*
 * Android service that receives the Firebase instance-ID event. When the token is refreshed it
 * reads the current token, logs it and hands it to SendRegistrationToServer; any exception on that
 * path is wrapped in FireBaseException and logged through ExceptionService with the token value
 * attached.
 */
using System;

using Android.App;
using Android.Content;
using Firebase.Iid;
using Firebase.Messaging;

using Android.Util;
using Android.Support.V4.App;
using CyleRa.Business.Service;
using CyleRa.Business;
using CyleRa.Droid;

namespace CyleRa.Droid.Firabase
{
    [Service]
    [IntentFilter(new[] { "com.google.firebase.INSTANCE_ID_EVENT" })]
    public class GnFirebaseIIDService : FirebaseInstanceIdService
    {
        const string TAG = nameof(GnFirebaseIIDService);
        public override void OnTokenRefresh()
        {
            // Read before the try so the catch can attach the value; it is null when no
            // FirebaseInstanceId instance is available.
            string refreshedToken = FirebaseInstanceId.Instance?.Token;

            try
            {

                Log.Debug(TAG, "Refreshed token: " + refreshedToken);
                SendRegistrationToServer(refreshedToken);
            }
            catch(Exception ex)
            {
                Log.Debug(TAG, "RefreshToken is Null");
                ExceptionService.LogException(new FireBaseException(ex), TAG, nameof(OnTokenRefresh), ("RefreshedTokenValue", refreshedToken));
            }
        }



        void SendRegistrationToServer(string token)
        {
        }
    }
}
