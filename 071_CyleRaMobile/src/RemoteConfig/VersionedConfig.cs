/*
 * Pairs a configuration value with a dotted version string and a timestamp, deriving a comparable
 * System.Version from the string so configs can be ordered.
 */
using System;
using System.Runtime.Serialization;

namespace CyleRa.Mobile.RemoteConfig
{
    [DataContract]
    public class VersionedConfig<T>
    {
        private string _versionString;

        [DataMember]
        public string VersionString
        {
            get => _versionString;
            set
            {
                _versionString = value;
                var versionData = value?.Split('.') ?? new string[0];

                var major = ParseIndexDefault0(versionData, 0);
                var minor = ParseIndexDefault0(versionData, 1);
                var build = ParseIndexDefault0(versionData, 2);
                var revision = ParseIndexDefault0(versionData, 3);

                Version = new Version(major, minor, build, revision);
            }
        }

        /// <summary>
        /// Not a data member; it is recomputed only through the VersionString setter.
        /// </summary>
        public Version Version { get; private set; }

        [DataMember]
        public DateTime DateTime { get; set; }

        [DataMember]
        public T Configs { get; set; }

        public bool IsHigherVersionThan(VersionedConfig<T> versionConfig)
            => Version > versionConfig.Version;

        private int ParseIndexDefault0(string[] source, int index)
        {
            if (index < source.Length && int.TryParse(source[index], out var number))
            {
                return number;
            }

            return 0;
        }

        public override string ToString()
        {
            return VersionString;
        }
    }
}
