using Cylera.Mobile.Services.Common.Providers;
using Cylera.Mobile.Services.Authentication.Models;
using System.Threading.Tasks;

namespace Cylera.Mobile.Services.Authentication.Providers
{
	/// <summary>
	/// Stores username and password pairs under a caller-chosen cache key, adding login-specific
	/// operations to the secure cache contract it extends.
	/// </summary>
	public interface IAuthenticationCacheProvider : ISecureCacheProvider
	{
		/// <summary>
		/// Gets a login.
		/// </summary>
		Task<AuthenticationCredentials> GetLoginAsync(string cacheKey);

		/// <summary>
		/// Saves the login.
		/// </summary>
		Task SaveLoginAsync(string username, string password, string cacheKey);

		/// <summary>
		/// Erases one particular login.
		/// </summary>
		Task EraseLoginAsync(string cacheKey);
	}
}
