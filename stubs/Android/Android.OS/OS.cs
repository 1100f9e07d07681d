// Stand-in for Mono.Android's Android.OS types that the project names: Bundle (keyed values),
// Parcel and IParcelable, Looper and Handler (posted work, run by the host's loop). Only the
// members that the project's files call.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.OS
{
    [Register ("android/os/Bundle", DoNotGenerateAcw = true)]
    public sealed partial class Bundle : Java.Lang.Object, IParcelable
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object> ();

        public Bundle ()
        {
        }

        public Bundle (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        public ICollection<string> KeySet () { return values.Keys; }
        public bool ContainsKey (string key) { return values.ContainsKey (key); }
        public void Remove (string key) { values.Remove (key); }
        public bool IsEmpty { get { return values.Count == 0; } }
        public int Size () { return values.Count; }

        public void PutString (string key, string value) { values [key] = value; }
        public void PutInt (string key, int value) { values [key] = value; }
        public int GetInt (string key) { return Get (key, 0); }
        public int GetInt (string key, int defaultValue) { return Get (key, defaultValue); }
        public void PutBoolean (string key, bool value) { values [key] = value; }
        public bool GetBoolean (string key) { return Get (key, false); }
        public bool GetBoolean (string key, bool defaultValue) { return Get (key, defaultValue); }
        public string GetString (string key) { return Get<string> (key, null); }
        public string GetString (string key, string defaultValue) { return Get (key, defaultValue); }
        public void PutLong (string key, long value) { values [key] = value; }
        public long GetLong (string key) { return Get (key, 0L); }
        public long GetLong (string key, long defaultValue) { return Get (key, defaultValue); }
        public void PutDouble (string key, double value) { values [key] = value; }
        public double GetDouble (string key) { return Get (key, 0d); }
        public void PutStringArray (string key, string[] value) { values [key] = value; }
        public string[] GetStringArray (string key) { return Get<string[]> (key, null); }
        public void PutBundle (string key, Bundle value) { values [key] = value; }
        public Bundle GetBundle (string key) { return Get<Bundle> (key, null); }
        public void PutAll (Bundle bundle) { foreach (var e in bundle.values) values [e.Key] = e.Value; }
        public object Get (string key) { object value; return key != null && values.TryGetValue (key, out value) ? value : null; }

        public void WriteToParcel (Parcel dest, ParcelableWriteFlags flags) { }
        public int DescribeContents () { return 0; }

        T Get<T> (string key, T defaultValue)
        {
            object value;
            return key != null && values.TryGetValue (key, out value) && value is T ? (T) value : defaultValue;
        }
    }

    [Flags]
    public enum ParcelableWriteFlags
    {
        None = 0,
        ReturnValue = 1,
    }

    [Register ("android/os/Parcel", DoNotGenerateAcw = true)]
    public sealed partial class Parcel : Java.Lang.Object
    {
        public Parcel (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }

    [Register ("android/os/Parcelable", "", "Android.OS.IParcelableInvoker")]
    public partial interface IParcelable : IJavaObject, Java.Interop.IJavaPeerable
    {
        int DescribeContents ();
        void WriteToParcel (Parcel dest, ParcelableWriteFlags flags);
    }

    [Register ("android/os/Parcelable$Creator", "", "Android.OS.IParcelableCreatorInvoker")]
    public partial interface IParcelableCreator : IJavaObject, Java.Interop.IJavaPeerable
    {
        Java.Lang.Object CreateFromParcel (Parcel source);
        Java.Lang.Object[] NewArray (int size);
    }
}

namespace Android.OS
{
    public enum BuildVersionCodes
    {
        JellyBean = 16,
        JellyBeanMr1 = 17,
        Kitkat = 19,
        Lollipop = 21,
        M = 23,
        N = 24,
        O = 26,
        P = 28,
        Q = 29,
        R = 30,
        S = 31,
        Tiramisu = 33,
    }

    /// <summary>The device the host stands in for: a current Android version.</summary>
    public static partial class Build
    {
        public static partial class VERSION
        {
            public static BuildVersionCodes SdkInt { get { return BuildVersionCodes.Tiramisu; } }
        }
    }
}

namespace Android.OS
{
    /// <summary>
    /// A thread's queue of posted work. The host runs the main looper's work on its loop; work
    /// posted with a delay waits until it is due; work that waits for the looper to be idle runs
    /// once no posted work is due.
    /// </summary>
    [Register ("android/os/Looper", DoNotGenerateAcw = true)]
    public sealed partial class Looper : Java.Lang.Object
    {
        readonly List<KeyValuePair<DateTime, Action>> queue = new List<KeyValuePair<DateTime, Action>> ();

        public static Looper MainLooper { get; } = new Looper ();

        internal void Enqueue (Action action)
        {
            Enqueue (action, DateTime.UtcNow);
        }

        internal void Enqueue (Action action, DateTime due)
        {
            lock (queue) {
                int i = queue.Count;
                while (i > 0 && queue [i - 1].Key > due)
                    i--;
                queue.Insert (i, new KeyValuePair<DateTime, Action> (due, action));
                System.Threading.Monitor.PulseAll (queue);
            }
        }

        readonly List<Action> idle = new List<Action> ();

        /// <summary>Runs the action once, the next time no posted work is due (as a device's idle handler).</summary>
        internal void WhenIdle (Action action)
        {
            lock (queue)
                idle.Add (action);
        }

        internal void Remove (Action action)
        {
            lock (queue)
                queue.RemoveAll (e => e.Value == action);
        }

        /// <summary>When the next piece of posted work is due; null when none waits.</summary>
        public DateTime? NextDue {
            get {
                lock (queue)
                    return queue.Count == 0 ? (DateTime?) null : queue [0].Key;
            }
        }

        /// <summary>Waits until work is posted or the time is up; true when work is due.</summary>
        public bool WaitForWork (TimeSpan timeout)
        {
            lock (queue) {
                if (queue.Count > 0 && queue [0].Key <= DateTime.UtcNow)
                    return true;
                if (queue.Count > 0 && queue [0].Key - DateTime.UtcNow < timeout)
                    timeout = queue [0].Key - DateTime.UtcNow;
                if (timeout > TimeSpan.Zero)
                    System.Threading.Monitor.Wait (queue, timeout);
                return queue.Count > 0 && queue [0].Key <= DateTime.UtcNow;
            }
        }

        /// <summary>Runs the work due so far (and what it posts in turn), then what waits for idle; gives how much ran.</summary>
        public int RunPending ()
        {
            int count = 0;
            while (true) {
                Action next;
                lock (queue) {
                    var due = queue.Count > 0 && queue [0].Key <= DateTime.UtcNow;
                    if (!due && idle.Count == 0)
                        return count;
                    next = due ? queue [0].Value : idle [0];
                    if (due)
                        queue.RemoveAt (0);
                    else
                        idle.RemoveAt (0);
                }
                next ();
                count++;
            }
        }
    }

    [Register ("android/os/Handler", DoNotGenerateAcw = true)]
    public partial class Handler : Java.Lang.Object
    {
        public Handler () : this (Looper.MainLooper)
        {
        }

        public Handler (Looper looper)
        {
            Looper = looper;
        }

        protected Handler (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        public Looper Looper { get; private set; }

        public bool Post (Action action)
        {
            Looper.Enqueue (action);
            return true;
        }

        public bool PostDelayed (Action action, long delayMillis)
        {
            Looper.Enqueue (action, DateTime.UtcNow.AddMilliseconds (Math.Max (0, delayMillis)));
            return true;
        }

        public void RemoveCallbacks (Action action)
        {
            Looper.Remove (action);
        }
    }

    /// <summary>
    /// The main thread's context: awaited work comes back to the main looper, as in an app.
    /// </summary>
    sealed class LooperSynchronizationContext : System.Threading.SynchronizationContext
    {
        readonly Looper looper;

        public LooperSynchronizationContext (Looper looper)
        {
            this.looper = looper;
        }

        public override void Post (System.Threading.SendOrPostCallback d, object state)
        {
            looper.Enqueue (() => d (state));
        }

        public override void Send (System.Threading.SendOrPostCallback d, object state)
        {
            if (Looper.MyLooper () == looper) {
                d (state);
                return;
            }
            using (var done = new System.Threading.ManualResetEventSlim ()) {
                looper.Enqueue (() => { try { d (state); } finally { done.Set (); } });
                done.Wait ();
            }
        }

        public override System.Threading.SynchronizationContext CreateCopy ()
        {
            return this;
        }
    }
}
