using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using CyleRa.Checkout.Model.Order;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Api;
using CyleRa.Checkout.Service.Manager;
using CyleRa.Checkout.Service.Refit;
using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Mobile.Services.Common.Providers;
using Moq;
using Newtonsoft.Json;
using Refit;
using Xunit;

namespace Tests.Checkout
{
    /// <summary>
    /// The checkout service over the Refit clients the app builds, each request answered by this
    /// handler from the JSON given for "METHOD /path" (the last answer for a path repeats).
    /// </summary>
    internal sealed class CheckoutHost : HttpMessageHandler, IChannelIdProvider
    {
        public const string Email = "golfer@example.com";

        private readonly Dictionary<string, Queue<string>> answers = new Dictionary<string, Queue<string>>();

        public CheckoutHost()
        {
            var settings = new RefitSettings(new NewtonsoftJsonContentSerializer(new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                Converters = new List<JsonConverter> { new OrderItemResultJsonConverter() }
            }));
            var http = new HttpClient(this) { BaseAddress = new Uri("https://api.booking.example") };
            Api = new CyleRaApiService(this,
                RefitApiProxy<ICyleRaPaymentApi, ICyleRaPaymentApiRefit>.For(http, settings),
                RefitApiProxy<ICyleRaInvoiceApi, ICyleRaInvoiceApiRefit>.For(http, settings),
                RefitApiProxy<ICourseAppsInvoiceApi, ICourseAppsInvoiceApiRefit>.For(http, settings),
                RefitApiProxy<ICyleRaProductApi, ICyleRaProductApiRefit>.For(http, settings),
                RefitApiProxy<ICyleRaReservationConfirmationApi, ICyleRaReservationConfirmationApiRefit>.For(http, settings),
                RefitApiProxy<ICyleRaFacilityApi, ICyleRaFacilityApiRefit>.For(http, settings),
                RefitApiProxy<ICyleRaCustomerOptInStatusApi, ICyleRaCustomerOptInStatusApiRefit>.For(http, settings),
                RefitApiProxy<ICyleRaCustomerOptInCreateApi, ICyleRaCustomerOptInCreateApiRefit>.For(http, settings));

            Auth.Setup(a => a.GetUserProfileAsync(It.IsAny<bool>())).ReturnsAsync(new UserProfile
            {
                EmailAddress = Email, FirstName = "Pat", LastName = "Lee", PhoneNumber = "4045550199"
            });
        }

        public string ChannelId => "5";

        public CyleRaApiService Api { get; }

        public Mock<IAuthenticationService> Auth { get; } = new Mock<IAuthenticationService>();

        /// <summary>"METHOD path?query" and body of each request, in order.</summary>
        public List<(string Request, string Body)> Requests { get; } = new List<(string, string)>();

        public void Answer(string methodAndPath, string json)
        {
            lock (answers)
            {
                if (!answers.TryGetValue(methodAndPath, out var queue))
                {
                    answers[methodAndPath] = queue = new Queue<string>();
                }
                queue.Enqueue(json);
            }
        }

        /// <summary>From now on the path is answered with this JSON only.</summary>
        public void Replace(string methodAndPath, string json)
        {
            lock (answers)
            {
                answers.Remove(methodAndPath);
            }
            Answer(methodAndPath, json);
        }

        public string BodyOf(string methodAndPath)
        {
            lock (Requests)
            {
                return Requests.Last(r => r.Request.StartsWith(methodAndPath, StringComparison.Ordinal)).Body;
            }
        }

        /// <summary>
        /// The wallet and account service as the app keeps it, signed in as <see cref="Email"/>.
        /// </summary>
        public async Task<AccountPaymentService> SignedInAccountAsync()
        {
            var account = new AccountPaymentService(Auth.Object, Api, new VipAccountManager(Auth.Object, Api));
            await account.QueryUpdatedAccountAsync();
            return account;
        }

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            var body = request.Content == null ? null : await request.Content.ReadAsStringAsync();
            var key = request.Method.Method + " " + Uri.UnescapeDataString(request.RequestUri.AbsolutePath);
            lock (Requests)
            {
                Requests.Add((request.Method.Method + " " + Uri.UnescapeDataString(request.RequestUri.PathAndQuery), body));
            }

            string json = null;
            lock (answers)
            {
                if (answers.TryGetValue(key, out var queue) && queue.Count > 0)
                {
                    json = queue.Count > 1 ? queue.Dequeue() : queue.Peek();
                }
            }

            return new HttpResponseMessage(json == null ? HttpStatusCode.NotFound : HttpStatusCode.OK)
            {
                Content = new StringContent(json ?? "{}", Encoding.UTF8, "application/json"),
                RequestMessage = request
            };
        }
    }

    internal static class Wait
    {
        public static T For<T>(TaskCompletionSource<T> source)
        {
            Assert.True(source.Task.Wait(TimeSpan.FromSeconds(10)), "no answer from the checkout in time");
            return source.Task.Result;
        }
    }
}
