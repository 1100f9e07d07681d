using System;
using CyleRa.Business.Application.CyleRa.Interfaces;
using Polly;
using Polly.Retry;

namespace CyleRa.Business.Application.CyleRa.Services
{
    /// <summary>
    /// Retries a failed start step up to maxRetryAttempts times, waiting one more second before
    /// each attempt (1 s, 2 s, 3 s); each failed attempt is handed to onRetry with its number.
    /// </summary>
    public class AppRetryService : IAppRetryService
    {
        public virtual AsyncRetryPolicy GetAsyncRetryPolicy(string methodName, int maxRetryAttempts, Action<string, Exception, int> onRetry)
            => Policy.Handle<Exception>().WaitAndRetryAsync(maxRetryAttempts,
                attempt => TimeSpan.FromSeconds(attempt),
                (exception, delay, attempt, context) => onRetry?.Invoke(methodName, exception, attempt));
    }
}
