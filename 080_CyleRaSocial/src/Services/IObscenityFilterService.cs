/*
 * Contract that evaluates text, in a given language or with a null language code by default, and
 * returns an ObscenityFilterResult.
 */
using Cylera.Social.Model;
using System.Threading.Tasks;
namespace CyleRa.Social.Services
{
    public interface IObscenityFilterService
    {
        Task<ObscenityFilterResult> EvaluateText(string text, string languageCode = null);
    }
}
