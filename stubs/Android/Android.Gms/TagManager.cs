// Stands in for Google Play services' Tag Manager and Analytics (Xamarin.GooglePlayServices.TagManager,
// .Analytics, .Basement) as the course app's analytics service uses them: the container loads at
// once from the app's default container, the data layer keeps what is pushed (events with their
// data, in order) and the tracker keeps the hits it is sent. Nothing leaves the device.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.Runtime;

namespace Android.Gms.Common.Apis
{
    public partial class Statuses : Java.Lang.Object
    {
        public Statuses (bool isSuccess) { IsSuccess = isSuccess; }

        public bool IsSuccess { get; }
    }

    public partial interface IResult : IJavaObject
    {
        Statuses Status { get; }
    }

    /// <summary>A result that is already there when it is handed out.</summary>
    public partial class PendingResult : Java.Lang.Object
    {
        internal IResult Result { get; set; }
    }

    public static class PendingResultExtensions
    {
        public static Task<TResult> AsAsync<TResult> (this PendingResult pendingResult) where TResult : class, IResult
        {
            return Task.FromResult (pendingResult.Result as TResult);
        }

        public static TResult JavaCast<TResult> (this IResult result) where TResult : class, IJavaObject
        {
            return result as TResult;
        }
    }
}

namespace Android.Gms.Tagmanager
{
    public partial interface IContainerHolder : Android.Gms.Common.Apis.IResult
    {
    }

    class ContainerHolder : Java.Lang.Object, IContainerHolder
    {
        public Android.Gms.Common.Apis.Statuses Status { get; } = new Android.Gms.Common.Apis.Statuses (true);
    }

    public partial class TagManagerClass : Java.Lang.Object
    {
        static readonly Dictionary<Context, TagManagerClass> instances = new Dictionary<Context, TagManagerClass> ();

        public static TagManagerClass GetInstance (Context context)
        {
            var key = context.ApplicationContext ?? context;
            lock (instances) {
                if (!instances.TryGetValue (key, out var instance))
                    instances [key] = instance = new TagManagerClass ();
                return instance;
            }
        }

        public DataLayer DataLayer { get; } = new DataLayer ();

        public bool VerboseLoggingEnabled { get; private set; }

        public void SetVerboseLoggingEnabled (bool enabled) => VerboseLoggingEnabled = enabled;

        public Android.Gms.Common.Apis.PendingResult LoadContainerPreferNonDefault (string containerId, int defaultContainerResourceId)
        {
            return new Android.Gms.Common.Apis.PendingResult { Result = new ContainerHolder () };
        }

        /// <summary>Sends what the data layer holds; here it stays in the data layer.</summary>
        public void Dispatch ()
        {
        }
    }

    public partial class DataLayer : Java.Lang.Object
    {
        readonly List<KeyValuePair<string, IDictionary<string, Java.Lang.Object>>> pushed = new List<KeyValuePair<string, IDictionary<string, Java.Lang.Object>>> ();

        /// <summary>What was pushed, in order: the event name (null for plain data) and its data.</summary>
        public IList<KeyValuePair<string, IDictionary<string, Java.Lang.Object>>> Pushed {
            get { lock (pushed) return pushed.ToList (); }
        }

        public void Push (IDictionary<string, Java.Lang.Object> update)
        {
            lock (pushed) pushed.Add (new KeyValuePair<string, IDictionary<string, Java.Lang.Object>> (null, update));
        }

        public void PushEvent (string eventName, IDictionary<string, Java.Lang.Object> update)
        {
            lock (pushed) pushed.Add (new KeyValuePair<string, IDictionary<string, Java.Lang.Object>> (eventName, update));
        }

        /// <summary>A map from alternating keys and values.</summary>
        public static IDictionary<string, Java.Lang.Object> MapOf (params Java.Lang.Object[] keysAndValues)
        {
            var map = new JavaMap ();
            for (int i = 0; i + 1 < keysAndValues.Length; i += 2)
                map [keysAndValues [i]?.ToString ()] = keysAndValues [i + 1];
            return map;
        }

        public static IList<Java.Lang.Object> ListOf (params Java.Lang.Object[] values)
        {
            return new JavaList (values);
        }

        class JavaMap : Java.Lang.Object, IDictionary<string, Java.Lang.Object>
        {
            readonly Dictionary<string, Java.Lang.Object> map = new Dictionary<string, Java.Lang.Object> ();
            public Java.Lang.Object this [string key] { get => map [key]; set => map [key] = value; }
            public ICollection<string> Keys => map.Keys;
            public ICollection<Java.Lang.Object> Values => map.Values;
            public int Count => map.Count;
            public bool IsReadOnly => false;
            public void Add (string key, Java.Lang.Object value) => map.Add (key, value);
            public void Add (KeyValuePair<string, Java.Lang.Object> item) => map.Add (item.Key, item.Value);
            public void Clear () => map.Clear ();
            public bool Contains (KeyValuePair<string, Java.Lang.Object> item) => ((ICollection<KeyValuePair<string, Java.Lang.Object>>) map).Contains (item);
            public bool ContainsKey (string key) => map.ContainsKey (key);
            public void CopyTo (KeyValuePair<string, Java.Lang.Object>[] array, int arrayIndex) => ((ICollection<KeyValuePair<string, Java.Lang.Object>>) map).CopyTo (array, arrayIndex);
            public IEnumerator<KeyValuePair<string, Java.Lang.Object>> GetEnumerator () => map.GetEnumerator ();
            public bool Remove (string key) => map.Remove (key);
            public bool Remove (KeyValuePair<string, Java.Lang.Object> item) => ((ICollection<KeyValuePair<string, Java.Lang.Object>>) map).Remove (item);
            public bool TryGetValue (string key, out Java.Lang.Object value) => map.TryGetValue (key, out value);
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator () => map.GetEnumerator ();
        }

        class JavaList : Java.Lang.Object, IList<Java.Lang.Object>
        {
            readonly List<Java.Lang.Object> list;
            public JavaList (IEnumerable<Java.Lang.Object> values) { list = new List<Java.Lang.Object> (values); }
            public Java.Lang.Object this [int index] { get => list [index]; set => list [index] = value; }
            public int Count => list.Count;
            public bool IsReadOnly => false;
            public void Add (Java.Lang.Object item) => list.Add (item);
            public void Clear () => list.Clear ();
            public bool Contains (Java.Lang.Object item) => list.Contains (item);
            public void CopyTo (Java.Lang.Object[] array, int arrayIndex) => list.CopyTo (array, arrayIndex);
            public IEnumerator<Java.Lang.Object> GetEnumerator () => list.GetEnumerator ();
            public int IndexOf (Java.Lang.Object item) => list.IndexOf (item);
            public void Insert (int index, Java.Lang.Object item) => list.Insert (index, item);
            public bool Remove (Java.Lang.Object item) => list.Remove (item);
            public void RemoveAt (int index) => list.RemoveAt (index);
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator () => list.GetEnumerator ();
        }
    }
}

namespace Android.Gms.Analytics
{
    public partial class GoogleAnalytics : Java.Lang.Object
    {
        static readonly GoogleAnalytics instance = new GoogleAnalytics ();

        public static GoogleAnalytics GetInstance (Context context) => instance;

        public Tracker NewTracker (string trackingId) => new Tracker (trackingId);
    }

    public partial class Tracker : Java.Lang.Object
    {
        readonly List<IDictionary<string, string>> hits = new List<IDictionary<string, string>> ();

        public Tracker (string trackingId) { TrackingId = trackingId; }

        public string TrackingId { get; }

        public IList<IDictionary<string, string>> Hits {
            get { lock (hits) return hits.ToList (); }
        }

        public void Send (IDictionary<string, string> hit)
        {
            lock (hits) hits.Add (hit);
        }
    }

    public partial class HitBuilders
    {
        public partial class EventBuilder : Java.Lang.Object
        {
            readonly Dictionary<string, string> hit = new Dictionary<string, string> { { "&t", "event" } };

            /// <summary>Takes the utm_ parameters of the URL's query as the hit's campaign.</summary>
            public EventBuilder SetCampaignParamsFromUrl (string url)
            {
                var query = url == null || url.IndexOf ('?') < 0 ? "" : url.Substring (url.IndexOf ('?') + 1);
                foreach (var pair in query.Split ('&')) {
                    var parts = pair.Split (new [] { '=' }, 2);
                    if (parts.Length == 2 && parts [0].StartsWith ("utm_"))
                        hit [parts [0]] = System.Uri.UnescapeDataString (parts [1]);
                }
                return this;
            }

            public IDictionary<string, string> Build () => new Dictionary<string, string> (hit);
        }
    }
}
