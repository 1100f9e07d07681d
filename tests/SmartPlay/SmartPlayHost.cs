using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Mobile.Services.Common.Providers;
using Cylera.Smart.Play.Model.DataContracts;
using Cylera.Smart.Play.Model.DataContracts.Relatives;
using Cylera.Smart.Play.Model.Providers;
using Cylera.Smart.Play.Providers.Refit.Provider;
using Cylera.Smart.Play.Providers.Refit.Refit;
using Cylera.Smart.Play.Services.Carts;
using Cylera.Smart.Play.Services.CheckIn;
using Cylera.Smart.Play.Services.Devices;
using Cylera.Smart.Play.Services.Menus;
using Cylera.Smart.Play.Services.Orders;
using Cylera.Smart.Play.Services.Vendor;
using CyleRa.Mobile.Models.DataContracts;
using CyleRa.SmartPlay.WebApi.Interfaces.WelveVel;
using Moq;
using Newtonsoft.Json;
using Refit;
using System.Reactive.Linq;
using Xunit;

namespace Tests.SmartPlay
{
    /// <summary>
    /// The SmartPlay services joined as the course app's loader joins them, over Refit clients whose
    /// HTTP is answered by the test's own handler. The app's general, payment and sign-in providers
    /// are mocks.
    /// </summary>
    internal class SmartPlayHost
    {
        public const string VendorId = "V1";
        public const int FacilityId = 42;
        public const string Email = "golfer@example.com";

        public readonly Backend Http = new Backend();
        public readonly Mock<IGnGeneralProvider> General = new Mock<IGnGeneralProvider>();
        public readonly Mock<IGnPaymentProvider> Payment = new Mock<IGnPaymentProvider>();
        public readonly Mock<IAuthenticationService> Auth = new Mock<IAuthenticationService>();

        public SmartPlayVendorService Vendor;
        public SmartPlayMenuService Menu;
        public SmartPlayCartService Cart;
        public SmartPlayOrderService Orders;
        public SmartPlayCheckInService CheckIn;
        public SmartPlayFacilityApiProvider FacilityApi;

        public SmartPlayHost(bool signedIn = true)
        {
            General.Setup(g => g.GetChannelId()).Returns(21);
            General.Setup(g => g.MenuCacheTimeMinutes).Returns(30);
            General.Setup(g => g.FoodBeverageTrackingCode).Returns("FB");
            General.Setup(g => g.GetDeviceGuid()).ReturnsAsync("device-1");
            General.Setup(g => g.GetCurrentLocationAsync(It.IsAny<double>())).ReturnsAsync(new CyleRa.Mobile.Models.Location { lat = 33.5, lng = -112.1 });
            Auth.Setup(a => a.IsAuthenticated()).ReturnsAsync(signedIn);
            Auth.Setup(a => a.GetUserProfileAsync(It.IsAny<bool>())).ReturnsAsync(new UserProfile { EmailAddress = Email, FirstName = "Pat", LastName = "Lee" });

            var client = new HttpClient(Http) { BaseAddress = new Uri("https://api.test") };
            var settings = new RefitSettings(new NewtonsoftJsonContentSerializer(new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore }));
            var orderApi = new SmartPlayOrderApiProvider(RestService.For<ISmartPlayOrderProviderRefit>(client, settings));
            var webApi = new SmartPlayWebApiProvider(RestService.For<IWelveVel>(client, settings));
            var menuApi = new SmartPlayMenuApiProvider(RestService.For<ISmartPlayMenuProviderRefit>(client, settings));
            var facilityApi = FacilityApi = new SmartPlayFacilityApiProvider(RestService.For<ISmartPlayFacilityProviderRefit>(client, settings));
            var checkInApi = new SmartPlayCheckInApiProvider(RestService.For<ISmartPlayCheckInProviderRefit>(client, settings));

            Vendor = new SmartPlayVendorService(facilityApi, General.Object, menuApi);
            Menu = new SmartPlayMenuService(menuApi, Vendor, General.Object);
            Cart = new SmartPlayCartService(Menu);
            var channel = Mock.Of<IChannelIdProvider>(c => c.ChannelId == "21");
            var devices = new SmartPlayDevicesService(webApi, channel, General.Object);
            Orders = new SmartPlayOrderService(Menu, Cart, orderApi, Vendor, Payment.Object, Auth.Object, webApi, General.Object, devices);
            CheckIn = new SmartPlayCheckInService(General.Object, checkInApi, Auth.Object, Vendor);

            foreach (var key in new[] { "menuCacheKey", FacilityId.ToString(), "GuestListKey" })
            {
                Akavache.BlobCache.LocalMachine.Invalidate(key).Wait();
            }
            Vendor.ActivateFacility(new FacilityVendorDetail
            {
                ID = FacilityId,
                Name = "Desert Links",
                FacilityVendors = new Expandable<FacilityVendorExpandValue>
                {
                    Value = new FacilityVendorExpandValue { Vendors = new List<FacilityVendor> { new FacilityVendor { VendorId = VendorId } } }
                }
            });
            Http.Answer("GET", $"/internal/vendors/{VendorId}/course/{FacilityId}", MenuJson);
        }

        /// <summary>
        /// One menu, one group, two products: "v1" (Water, 2.50) and "v2" (Hot dog, 5.00).
        /// </summary>
        public const string MenuJson = @"[{""Id"":""m1"",""Name"":""Menu"",""ProductGroups"":[{""Id"":""g1"",""Name"":""Food"",""Products"":[
            {""Id"":""p1"",""ProductName"":""Water"",""ProductVariants"":[{""Id"":""v1"",""Name"":""Water"",""Price"":{""Value"":2.5,""CurrencyCode"":""USD""}}]},
            {""Id"":""p2"",""ProductName"":""Hot dog"",""ProductVariants"":[{""Id"":""v2"",""Name"":""Hot dog"",""Price"":{""Value"":5.0,""CurrencyCode"":""USD""}}]}]}]}]";

        /// <summary>
        /// Waits for the first raise of an event that the services raise from background work.
        /// </summary>
        public static async Task<T> Next<T>(Action<EventHandler<T>> subscribe, Action<EventHandler<Exception>> onError = null)
        {
            var done = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            subscribe((s, e) => done.TrySetResult(e));
            onError?.Invoke((s, e) => done.TrySetException(e ?? new Exception("error")));
            var finished = await Task.WhenAny(done.Task, Task.Delay(10000));
            Assert.True(finished == done.Task, "the event was not raised");
            return await done.Task;
        }
    }

    /// <summary>
    /// Answers requests by method and path with canned JSON and keeps every request with its body.
    /// </summary>
    internal class Backend : HttpMessageHandler
    {
        readonly Dictionary<string, (HttpStatusCode, string)> answers = new Dictionary<string, (HttpStatusCode, string)>();
        public readonly List<(string Method, string Path, string Query, string Body)> Requests = new List<(string, string, string, string)>();

        public void Answer(string method, string path, string json, HttpStatusCode status = HttpStatusCode.OK) => answers[method + " " + path] = (status, json);

        public string Body(string method, string path) => Requests.Last(r => r.Method == method && r.Path == path).Body;

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            var body = request.Content == null ? null : await request.Content.ReadAsStringAsync();
            lock (Requests)
            {
                Requests.Add((request.Method.Method, request.RequestUri.AbsolutePath, request.RequestUri.Query, body));
            }
            if (!answers.TryGetValue(request.Method.Method + " " + request.RequestUri.AbsolutePath, out var answer))
            {
                return new HttpResponseMessage(HttpStatusCode.NotFound) { RequestMessage = request, Content = new StringContent("") };
            }
            return new HttpResponseMessage(answer.Item1) { RequestMessage = request, Content = new StringContent(answer.Item2, Encoding.UTF8, "application/json") };
        }
    }
}
