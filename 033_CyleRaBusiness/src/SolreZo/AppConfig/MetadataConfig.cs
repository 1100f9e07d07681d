using System.Collections.Generic;
using System.Runtime.Serialization;
using Akavache;

namespace SolreZo.AppConfig
{
    /// <summary>
    /// Free key-value data the configuration carries; Save keeps it on the device.
    /// </summary>
    [DataContract]
    public class MetadataConfig
    {
        public const string CacheKey = "SolreZo.AppConfig.Metadata";

        [DataMember]
        public Dictionary<string, string> Items { get; set; } = new Dictionary<string, string>();

        public virtual void Save()
        {
            BlobCache.LocalMachine.InsertObject(CacheKey, Items);
        }
    }
}
