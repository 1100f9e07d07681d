using System.Threading.Tasks;

namespace Cylera.Social.Services
{
    /// <summary>
    /// The signed-in customer's id, which the social profile is kept under; null when nobody is
    /// signed in.
    /// </summary>
    public interface IGnUserProfileProvider
    {
        Task<string> GetGnUserIdAsync();
    }
}
