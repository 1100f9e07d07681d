/*
 * Declares a keyed listener registry: subscribe or unsubscribe by key, run one argument across
 * several keys, or remove everything.
 */
using System;

namespace CyleRa.Business.Common
{
    public interface IActionService<T>
    {
        void Subscribe(string key, IActionServiceListener<T> listener, Action<Exception> OnError = null);

        void Unsubscribe(string key, Action<Exception> OnError = null);

        void ExecuteActionForKeys(T p, params string[] keys);

        void RemoveAll(Action<Exception> OnError = null);
    }
}
