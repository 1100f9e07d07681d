// Stand-in for Plugin.Settings (Xam.Plugins.Settings): the app's key-value settings, kept for the
// life of the process. Only the members the project's files call.
using System;
using System.Collections.Concurrent;
using Plugin.Settings.Abstractions;

namespace Plugin.Settings.Abstractions
{
    /// <summary>
    /// Typed values saved under a key, optionally in a named file.
    /// </summary>
    public interface ISettings
    {
        T GetValueOrDefault<T>(string key, T defaultValue, string fileName = null);

        bool AddOrUpdateValue<T>(string key, T value, string fileName = null);

        void Remove(string key, string fileName = null);
    }
}

namespace Plugin.Settings
{
    /// <summary>
    /// The settings of the running app.
    /// </summary>
    public static class CrossSettings
    {
        private static readonly Lazy<ISettings> implementation = new Lazy<ISettings>(() => new KeptSettings());

        public static ISettings Current => implementation.Value;

        private sealed class KeptSettings : ISettings
        {
            private readonly ConcurrentDictionary<string, object> values = new ConcurrentDictionary<string, object>();

            private static string Key(string key, string fileName) => (fileName ?? string.Empty) + "/" + key;

            public T GetValueOrDefault<T>(string key, T defaultValue, string fileName = null)
            {
                return values.TryGetValue(Key(key, fileName), out var value) && value is T typed ? typed : defaultValue;
            }

            public bool AddOrUpdateValue<T>(string key, T value, string fileName = null)
            {
                values[Key(key, fileName)] = value;
                return true;
            }

            public void Remove(string key, string fileName = null)
            {
                values.TryRemove(Key(key, fileName), out _);
            }
        }
    }
}
