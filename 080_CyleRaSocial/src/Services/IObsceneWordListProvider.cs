using System.Collections.Generic;
using System.Threading.Tasks;

namespace Cylera.Social.Services
{
    /// <summary>
    /// The words a profile text may not hold, for a language (null: the app's own).
    /// </summary>
    public interface IObsceneWordListProvider
    {
        Task<IList<string>> GetObsceneWordsAsync(string languageCode = null);
    }
}
