/*
 * Extension methods that start an async function for every element of a sequence at once, then
 * wait for all of them, optionally collecting the results in the same order as the input.
 */
using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Smart.Play.Model.Data;
using Cylera.Smart.Play.Model.DataContracts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Cylera.Smart.Play.Services.LandingPage
{
    public static class AsyncHelper
    {
        public static Task LoopAsync<T>(this IEnumerable<T> list, Func<T, Task> function)
        {
            // If any element's task faults, the returned task faults, but the other tasks have
            // already started and keep running.
            return Task.WhenAll(list.Select(function));
        }

        public static async Task<IEnumerable<TOut>> LoopAsyncResult<TIn, TOut>(this IEnumerable<TIn> list, Func<TIn, Task<TOut>> function)
        {
            var loopResult = await Task.WhenAll(list.Select(function));
            return loopResult.ToList().AsEnumerable();
        }

    }
}
