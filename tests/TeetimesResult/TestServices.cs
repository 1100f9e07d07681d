using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using CyleRa.Business;
using Cylera.Mobile.Services.Common.Providers;
using Cylera.Mobile.Services.IoC;

namespace Tests.TeetimesResult
{
    /// <summary>
    /// The services the view models find through ServiceLocator, registered in the app's own
    /// locator as the app's loader registers them. ServiceLocator keeps the first locator a
    /// process installs, so a locator of the tests' own would hide every later app start's
    /// registrations; an app start registers its services anew over these.
    /// </summary>
    internal static class TestServices
    {
        public static void Register<T>(T service) where T : class
        {
            ServiceLocator.Initialize(new ServiceIoCUnityLocator());
            Locator.RegisterInstance(service);
        }
    }

    internal sealed class TestChannel : IChannelIdProvider
    {
        public string ChannelId => "5";
    }

    /// <summary>
    /// Answers each request with the JSON given for its path, 404 otherwise, and keeps the URLs asked.
    /// </summary>
    internal sealed class ApiHandler : HttpMessageHandler
    {
        private readonly IDictionary<string, string> answers;

        public ApiHandler(IDictionary<string, string> answers)
        {
            this.answers = answers;
        }

        public List<Uri> Requests { get; } = new List<Uri>();

        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            lock (Requests)
            {
                Requests.Add(request.RequestUri);
            }

            var found = answers.TryGetValue(request.RequestUri.AbsolutePath, out var json);
            return Task.FromResult(new HttpResponseMessage(found ? HttpStatusCode.OK : HttpStatusCode.NotFound)
            {
                Content = new StringContent(found ? json : "{}", Encoding.UTF8, "application/json"),
                RequestMessage = request
            });
        }
    }
}
