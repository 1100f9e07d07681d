using System;
using Android.Runtime;

namespace Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Logging
{
    /// <summary>
    /// The Java peer created when .NET code listens to the log. Each Java callback raises Handler
    /// with the stored sender.
    /// </summary>
    [global::Android.Runtime.Register ("mono/com/salesforce/marketingcloud/sfmcsdk/components/logging/LogListenerImplementor")]
    internal sealed class ILogListenerImplementor : global::Java.Lang.Object, ILogListener
    {
        object sender;

        public ILogListenerImplementor (object sender)
            : base (
                global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/salesforce/marketingcloud/sfmcsdk/components/logging/LogListenerImplementor", "()V"),
                JniHandleOwnership.TransferLocalRef)
        {
            global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) (this)).Handle, "()V");
            this.sender = sender;
        }

        public EventHandler<LogListenerOutEventArgs> Handler;

        public void Out (global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Logging.LogLevel level, string tag, string message, global::Java.Lang.Throwable throwable)
        {
            var __h = Handler;
            if (__h != null)
                __h (sender, new LogListenerOutEventArgs (level, tag, message, throwable));
        }

        internal static bool __IsEmpty (ILogListenerImplementor value)
        {
            return value.Handler == null;
        }
    }

    /// <summary>
    /// Carries one log line that a LogListener callback reports to the C# event.
    /// </summary>
    public partial class LogListenerOutEventArgs : global::System.EventArgs
    {
        public LogListenerOutEventArgs (global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Logging.LogLevel level, string tag, string message, global::Java.Lang.Throwable throwable)
        {
            Level = level;
            Tag = tag;
            Message = message;
            Throwable = throwable;
        }

        public global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Logging.LogLevel Level { get; private set; }
        public string Tag { get; private set; }
        public string Message { get; private set; }
        public global::Java.Lang.Throwable Throwable { get; private set; }
    }
}
