/*
 * Deep-copies an object by serializing it with DataContractSerializer into memory and reading it
 * back.
 */
using System.Runtime.Serialization;
using System.IO;

namespace CyleRa.Business.Util
{
    public static class CopyUtil
    {
        public static T Copy<T>(this T obj)
        {
            using (var ms = new MemoryStream())
            {
                var serializer = new DataContractSerializer(typeof(T));
                serializer.WriteObject(ms, obj);
                // Rewind so that reading starts at the beginning of the written data.
                ms.Position = 0;
                return (T)serializer.ReadObject(ms);
            }
        }
    }
}
