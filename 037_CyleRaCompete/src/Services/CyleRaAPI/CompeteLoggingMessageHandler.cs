using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using Akavache;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Util;

namespace CyleRa.Compete.Services.CyleRaAPI
{
    /// <summary>
    /// In developer mode, adds one line per call (method, address, status) to the network log
    /// kept in the secure cache; otherwise passes calls on untouched.
    /// </summary>
    public class CompeteLoggingMessageHandler : DelegatingHandler
    {
        private const int MaximumLogLines = 500;

        private static readonly SemaphoreSlim LogLock = new SemaphoreSlim(1, 1);

        public static bool DevModeLoggingEnabled { get; set; }

        public CompeteLoggingMessageHandler(HttpMessageHandler innerHandler) : base(innerHandler)
        {
        }

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            var response = await base.SendAsync(request, cancellationToken);

            if (DevModeLoggingEnabled)
            {
                await AppendLogLineAsync($"{DateTime.Now:u} {request.Method} {request.RequestUri} -> {(int)response.StatusCode} {response.StatusCode}");
            }

            return response;
        }

        protected static async Task AppendLogLineAsync(string line)
        {
            await LogLock.WaitAsync();
            try
            {
                var cache = Locator.Get<ISecureBlobCache>();
                List<string> log;
                try
                {
                    log = await cache.GetObject<List<string>>(ReportingUtil.NETWORKCACHEKEY) ?? new List<string>();
                }
                catch (KeyNotFoundException)
                {
                    log = new List<string>();
                }

                log.Add(line);
                if (log.Count > MaximumLogLines)
                {
                    log.RemoveRange(0, log.Count - MaximumLogLines);
                }

                await cache.InsertObject(ReportingUtil.NETWORKCACHEKEY, log);
            }
            catch (Exception ex)
            {
                ReportingUtil.ReportException(ex, nameof(CompeteLoggingMessageHandler));
            }
            finally
            {
                LogLock.Release();
            }
        }
    }
}
