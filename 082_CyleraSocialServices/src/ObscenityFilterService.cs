using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Cylera.Social.Model;
using CyleRa.Social.Services;

namespace Cylera.Social.Services
{
    /// <summary>
    /// Counts the listed words a text holds as whole words, ignoring case; the text passes when
    /// it holds none.
    /// </summary>
    public class ObscenityFilterService : IObscenityFilterService
    {
        protected readonly IObsceneWordListProvider obsceneWordListProvider;

        public ObscenityFilterService(IObsceneWordListProvider obsceneWordListProvider)
        {
            this.obsceneWordListProvider = obsceneWordListProvider
                        ?? throw new ArgumentNullException(nameof(obsceneWordListProvider));
        }

        public virtual async Task<ObscenityFilterResult> EvaluateText(string text, string languageCode = null)
        {
            var result = new ObscenityFilterResult { Text = text };
            if (string.IsNullOrWhiteSpace(text))
            {
                return result;
            }

            var words = await this.obsceneWordListProvider.GetObsceneWordsAsync(languageCode);
            result.Count = words?
                .Where(w => !string.IsNullOrWhiteSpace(w))
                .Sum(w => Regex.Matches(text, $@"\b{Regex.Escape(w.Trim())}\b", RegexOptions.IgnoreCase).Count) ?? 0;
            return result;
        }
    }
}
