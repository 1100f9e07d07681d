/*
 * Declares the .NET side of a Java interface for a push-message graphic: its bitmap, string id,
 * boxed integer mapped id and URI, a setter taking a string-to-Integer map, and a download call
 * that takes a listener. Each Register attribute pairs a member with its Java name and JNI
 * signature, so the Android runtime can route calls between managed and Java objects.
 */
using System;
using System.Collections.Generic;
using Android.Graphics;
using Android.Net;
using Android.Runtime;
using Com.Valnolor.Tracker.Engagement.Push;
using Java.Interop;
using Java.Lang;

namespace Com.Valnolor.Tracker.Engagement.Push
{
    /// <summary>
    /// The third argument names the invoker type the runtime uses to wrap a Java object that
    /// implements this interface.
    /// </summary>
    [global::Android.Runtime.Register ("com/valnolor/tracker/engagement/push/PushMessageGraphicApi", "", "Com.Valnolor.Tracker.Engagement.Push.IPushMessageGraphicApiInvoker")]
    public interface IPushMessageGraphicApi : global::Android.Runtime.IJavaObject {
        global::Android.Graphics.Bitmap Bitmap {
            [global::Android.Runtime.Register ("getBitmap", "()Landroid/graphics/Bitmap;", "GetGetBitmapHandler:Com.Valnolor.Tracker.Engagement.Push.IPushMessageGraphicApiInvoker, BrabeTia")]
            get;
        }

        /// <summary>
        /// The JNI signature ends in V (void), so nothing is returned here; the listener's callback
        /// is the path back.
        /// </summary>
        [global::Android.Runtime.Register ("download", "(Lcom/valnolor/tracker/engagement/push/PushMessageGraphicDownloadedListener;)V", "GetDownload_Lcom_valnolor_tracker_engagement_push_PushMessageGraphicDownloadedListener_Handler:Com.Valnolor.Tracker.Engagement.Push.IPushMessageGraphicApiInvoker, BrabeTia")]
        void Download (global::Com.Valnolor.Tracker.Engagement.Push.IPushMessageGraphicDownloadedListener p0);

        [global::Android.Runtime.Register ("setIdMap", "(Ljava/util/Map;)V", "GetSetIdMap_Ljava_util_Map_Handler:Com.Valnolor.Tracker.Engagement.Push.IPushMessageGraphicApiInvoker, BrabeTia")]
        void SetIdMap (global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Integer> p0);

        string Id {
            [global::Android.Runtime.Register ("getId", "()Ljava/lang/String;", "GetGetIdHandler:Com.Valnolor.Tracker.Engagement.Push.IPushMessageGraphicApiInvoker, BrabeTia")]
            get;
        }

        /// <summary>
        /// A boxed Java Integer rather than int, so the value can be null.
        /// </summary>
        global::Java.Lang.Integer MappedId {
            [global::Android.Runtime.Register ("getMappedId", "()Ljava/lang/Integer;", "GetGetMappedIdHandler:Com.Valnolor.Tracker.Engagement.Push.IPushMessageGraphicApiInvoker, BrabeTia")]
            get;
        }

        global::Android.Net.Uri Url {
            [global::Android.Runtime.Register ("getUrl", "()Landroid/net/Uri;", "GetGetUrlHandler:Com.Valnolor.Tracker.Engagement.Push.IPushMessageGraphicApiInvoker, BrabeTia")]
            get;
        }
    }
}
