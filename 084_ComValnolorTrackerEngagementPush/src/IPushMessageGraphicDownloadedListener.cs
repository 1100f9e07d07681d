/*
 * Declares the .NET side of the Java callback interface passed to IPushMessageGraphicApi.Download.
 * Its one method receives an IPushMessageGraphicApi, and the Register attributes tie the type and
 * method to their Java names.
 */
using Android.Graphics;
using Android.Net;
using Android.Runtime;
using Com.Valnolor.Tracker.Engagement.Push;
using Java.Interop;
using Java.Lang;

namespace Com.Valnolor.Tracker.Engagement.Push
{
    [global::Android.Runtime.Register ("com/valnolor/tracker/engagement/push/PushMessageGraphicDownloadedListener", "", "Com.Valnolor.Tracker.Engagement.Push.IPushMessageGraphicDownloadedListenerInvoker")]
    public interface IPushMessageGraphicDownloadedListener : global::Android.Runtime.IJavaObject {
        /// <summary>
        /// The JNI signature takes one PushMessageGraphicApi argument and returns void.
        /// </summary>
        [global::Android.Runtime.Register ("onPushMessageGraphicDownloaded", "(Lcom/valnolor/tracker/engagement/push/PushMessageGraphicApi;)V", "GetOnPushMessageGraphicDownloaded_Lcom_valnolor_tracker_engagement_push_PushMessageGraphicApi_Handler:Com.Valnolor.Tracker.Engagement.Push.IPushMessageGraphicDownloadedListenerInvoker, BrabeTia")]
        void OnPushMessageGraphicDownloaded (global::Com.Valnolor.Tracker.Engagement.Push.IPushMessageGraphicApi p0);
    }
}
