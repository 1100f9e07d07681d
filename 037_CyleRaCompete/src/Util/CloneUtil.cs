using Newtonsoft.Json;

namespace CyleRa.Compete.Util
{
    public static class CloneUtil
    {
        /// <summary>
        /// A deep copy through JSON, so later edits of the copy leave the original alone.
        /// </summary>
        public static T CloneBySerialization<T>(T source)
        {
            if (source == null) return default(T);

            var json = JsonConvert.SerializeObject(source);
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
