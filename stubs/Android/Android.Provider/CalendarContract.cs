// Stand-in for the Android framework's calendar contract and insert action that the Compete
// competition detail screen uses to hand a competition to the device's calendar app: the events
// table's content URI, the title column and the begin and end time extras. Only the members that
// the project's files call.
using Android.Runtime;

namespace Android.Content
{
    public partial class Intent
    {
        public const string ActionInsert = "android.intent.action.INSERT";
    }
}

namespace Android.Provider
{
    [Register ("android/provider/CalendarContract", DoNotGenerateAcw = true)]
    public sealed partial class CalendarContract : Java.Lang.Object
    {
        public const string Authority = "com.android.calendar";
        public const string ExtraEventBeginTime = "beginTime";
        public const string ExtraEventEndTime = "endTime";

        public sealed partial class Events : Java.Lang.Object
        {
            public static Android.Net.Uri ContentUri { get; } = Android.Net.Uri.Parse ("content://" + Authority + "/events");
        }

        public static partial class EventsColumns
        {
            public const string Title = "title";
        }
    }
}
