/*
 * Turns a RemoteConfigKey into the string that remote lookups use, taken from its JSON property
 * name.
 */
using CyleRa.Business.Util;

namespace CyleRa.Business.RemoteConfigs
{
        public static class RemoteConfigExtensions
        {
                public static string GetKey( this RemoteConfigKey key)
                {
                        return key.GetJsonPropertyName(); 
                }
        }
}
