/*
 * Keeps keyed listeners in a dictionary and notifies chosen ones with a value of type T, dropping
 * listeners marked one-shot after they fire. Every public method runs its body through
 * InvokeAction, which first creates the dictionary if it is null and then hands any exception to
 * an optional error callback instead of throwing. RemoveAll clears by setting the dictionary to
 * null, so the next call through InvokeAction starts from an empty one.
 */
using System;
using System.Collections.Generic;

namespace CyleRa.Business.Common
{
    public class ActionService<T> : IActionService<T>
    {
        /// <summary>
        /// Maps each key to at most one listener; null until the first call goes through
        /// InvokeAction, and null again after RemoveAll.
        /// </summary>
        protected Dictionary<string, IActionServiceListener<T>> subscriptions;

        public virtual void Subscribe(string key, IActionServiceListener<T> listener, Action<Exception> OnError = null)
        {
            // The indexer overwrites, so subscribing twice with one key keeps only the second
            // listener.
            InvokeAction(() => { subscriptions[key] = listener; }, OnError);
        }

        public virtual void Unsubscribe(string key, Action<Exception> OnError = null)
        {
            InvokeAction(()=> 
            {
                if (subscriptions.ContainsKey(key))
                {
                    subscriptions.Remove(key);
                }
            }, OnError);
        }

        public virtual void ExecuteActionForKeys(T p, params string[] keys)
        {
            // Keys with no entry are skipped. The outer InvokeAction has no error callback, so an
            // exception outside the listener calls is swallowed.
            InvokeAction(() =>
            {
                // Removal waits until after the loop. A key repeated in keys calls its listener
                // again, because the entry is still present; the second Remove of that key does
                // nothing.
                var removeKeys = new List<string>();

                foreach (var key in keys)
                {
                    if (subscriptions.TryGetValue(key, out var listener))
                    {
                        if (listener != null)
                        {
                            // Each listener runs in its own InvokeAction with its
                            // OnExecutionError, so one listener's exception does not stop the
                            // rest.
                            InvokeAction(() => { listener.OnActionExecuted(p); }, listener.OnExecutionError);
                        }

                        // A null listener counts as one-shot: its key is removed without any call.
                        if (listener?.RemoveWhenExecuted ?? true)
                        {
                            removeKeys.Add(key);
                        }
                    }
                }

                foreach (var key in removeKeys)
                {
                    subscriptions.Remove(key);
                }
            });
        }

        public virtual void RemoveAll(Action<Exception> OnError = null)
        {
            InvokeAction(() => { subscriptions = null; }, OnError);
        }

        public virtual void RemoveLocationChangeSubscription(string key, Action<Exception> OnError = null)
        {
            InvokeAction(() =>
            {
                // Same body as Unsubscribe.
                if (subscriptions.ContainsKey(key))
                {
                    subscriptions.Remove(key);
                }
            }, OnError);
        }

        protected virtual void InvokeAction(Action action, Action<Exception> OnError = null)
        {
            try
            {
                subscriptions = subscriptions ?? new Dictionary<string, IActionServiceListener<T>>();
                action?.Invoke();
            }
            catch (Exception ex)
            {
                // With no OnError the exception is dropped.
                OnError?.Invoke(ex);
            }
        }
    }
}
