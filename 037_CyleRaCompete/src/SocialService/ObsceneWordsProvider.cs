using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.Compete.Library.ResourceLoader;
using Cylera.Social.Services;

namespace CyleRa.Compete.SocialService
{
    /// <summary>
    /// The words the obscenity filter rejects, one per line in the app's "ObsceneWords.{language}.txt"
    /// resource, or "ObsceneWords.txt" when there is none for the language. Without either the
    /// list is empty.
    /// </summary>
    public class ObsceneWordsProvider : IObsceneWordListProvider
    {
        private readonly Dictionary<string, IList<string>> cache = new Dictionary<string, IList<string>>();

        public async Task<IList<string>> GetObsceneWordsAsync(string languageCode = null)
        {
            var key = languageCode ?? string.Empty;
            lock (cache)
            {
                if (cache.TryGetValue(key, out var cached)) return cached;
            }

            var loader = new ResourceLoader();
            var stream = (languageCode == null ? null : loader.GetResourceStream($"ObsceneWords.{languageCode}.txt"))
                ?? loader.GetResourceStream("ObsceneWords.txt");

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
    }
}
