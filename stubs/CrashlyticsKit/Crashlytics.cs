// Stand-in for the CrashlyticsKit crash-reporting plugin (a service that cannot be reached here):
// it keeps the custom keys, the user and the recorded exceptions in memory, so a run or a test
// can read what would have been reported. Only the members that the project's files call.
using System;
using System.Collections.Generic;

namespace CrashlyticsKit
{
    public interface ICrashlytics
    {
        void SetStringValue(string key, string value);
        void SetLongValue(string key, long value);
        void SetBoolValue(string key, bool value);
        void SetUserIdentifier(string identifier);
        void RecordException(Exception exception);
    }

    public static class Crashlytics
    {
        public static ICrashlytics Instance { get; } = new Reporter();

        /// <summary>What has been reported so far.</summary>
        public sealed class Reporter : ICrashlytics
        {
            readonly object gate = new object();

            public IDictionary<string, object> Values { get; } = new Dictionary<string, object>();
            public string UserIdentifier { get; private set; }
            public IList<Exception> Exceptions { get; } = new List<Exception>();

            public void SetStringValue(string key, string value) { lock (gate) Values[key] = value; }
            public void SetLongValue(string key, long value) { lock (gate) Values[key] = value; }
            public void SetBoolValue(string key, bool value) { lock (gate) Values[key] = value; }
            public void SetUserIdentifier(string identifier) { lock (gate) UserIdentifier = identifier; }
            public void RecordException(Exception exception) { lock (gate) Exceptions.Add(exception); }
        }
    }
}
