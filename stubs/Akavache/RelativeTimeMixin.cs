// Stand-in for Akavache's RelativeTimeMixin (the package is not served). Callers name the class,
// so the relative-expiry insert is reachable under it too; it is not an extension here, so that
// plain InsertObject calls with a TimeSpan keep one candidate (JsonSerializationMixin's).
using System;
using System.Reactive;

namespace Akavache
{
    public static class RelativeTimeMixin
    {
        public static IObservable<Unit> InsertObject<T>(IBlobCache blobCache, string key, T value, TimeSpan expiration)
        {
            return JsonSerializationMixin.InsertObject(blobCache, key, value, expiration);
        }
    }
}
