// Stand-in for Akavache's login extensions on the secure cache: a user name and password kept
// under a host key.
using System;
using System.Reactive;
using System.Reactive.Linq;

namespace Akavache
{
    public class LoginInfo
    {
        public string UserName { get; set; }

        public string Password { get; set; }

        public LoginInfo()
        {
        }

        public LoginInfo(string username, string password)
        {
            UserName = username;
            Password = password;
        }
    }

    public static class LoginExtensions
    {
        public static IObservable<Unit> SaveLogin(this ISecureBlobCache blobCache, string user, string password, string host = "default", DateTimeOffset? absoluteExpiration = null)
        {
            return blobCache.InsertObject("login:" + host, new LoginInfo(user, password), absoluteExpiration);
        }

        public static IObservable<LoginInfo> GetLoginAsync(this ISecureBlobCache blobCache, string host = "default")
        {
            return blobCache.GetObject<LoginInfo>("login:" + host);
        }

        public static IObservable<Unit> EraseLogin(this ISecureBlobCache blobCache, string host = "default")
        {
            return blobCache.Invalidate("login:" + host);
        }
    }
}
