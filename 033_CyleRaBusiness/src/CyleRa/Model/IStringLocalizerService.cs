using System.Threading;

namespace CyleRa.Model
{
    public interface IStringLocalizerService
    {
        string ToTitleCase(string key);
        string ToLower(string key);

        string this[string key] { get; }
    }
}
