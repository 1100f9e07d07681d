/*
 * Listener for IActionService: receives the argument or an error, and flags removal after running.
 */
using System;

namespace CyleRa.Business.Common
{
    public interface IActionServiceListener<T>
    {
        bool RemoveWhenExecuted { get; }

        void OnExecutionError(Exception ex);

        void OnActionExecuted(T p);
    }
}
