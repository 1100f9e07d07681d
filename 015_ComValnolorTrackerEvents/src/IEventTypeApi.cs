/*
 * Binds a Java type that exposes only getEventName, surfaced as a read-only string? property, so
 * callers must handle a null name.
 */
using Android.Runtime;

namespace Com.Valnolor.Tracker.Events
{
    [Register("com/valnolor/tracker/events/EventTypeApi", "", "Com.Valnolor.Tracker.Events.IEventTypeApiInvoker")]
    public interface IEventTypeApi : Android.Runtime.IJavaObject, System.IDisposable, Java.Interop.IJavaPeerable
    {
        string? EventName { [Register("getEventName", "()Ljava/lang/String;", "GetGetEventNameHandler:Com.Valnolor.Tracker.Events.IEventTypeApiInvoker, TaldaLin")] get; }
    }
}
