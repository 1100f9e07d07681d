using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Cylera.Social.Services;

namespace CyleRa.Business.Services.ObsceneWordProvider
{
    /// <summary>
    /// The words the obscenity filter rejects, one per line in the embedded resource
    /// "ObsceneWords.{language}.txt", or "ObsceneWords.txt" when there is none for the language.
    /// Without either the list is empty.
    /// </summary>
    public class GnObsceneWordsProvider : IObsceneWordListProvider
    {
        private readonly Dictionary<string, IList<string>> cache = new Dictionary<string, IList<string>>();

        public async Task<IList<string>> GetObsceneWordsAsync(string languageCode = null)
        {
            var key = languageCode ?? string.Empty;
            lock (cache)
            {
                if (cache.TryGetValue(key, out var cached)) return cached;
            }

            var assembly = typeof(GnObsceneWordsProvider).Assembly;
            var stream = (languageCode == null ? null : GetResourceStream(assembly, $"ObsceneWords.{languageCode}.txt"))
                ?? GetResourceStream(assembly, "ObsceneWords.txt");

            IList<string> words = new List<string>();
            if (stream != null)
            {
                using (var reader = new StreamReader(stream))
                {
                    var text = await reader.ReadToEndAsync();
                    words = text.Split('\n').Select(x => x.Trim()).Where(x => x.Length > 0).ToList();
                }
            }

            lock (cache)
            {
                cache[key] = words;
            }

            return words;
        }

        static Stream GetResourceStream(Assembly assembly, string fileName)
        {
            var name = assembly.GetManifestResourceNames().FirstOrDefault(n => n.EndsWith(fileName));
            return name == null ? null : assembly.GetManifestResourceStream(name);
        }
    }
}
