using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Util;

namespace Tests.CompeteCore
{
    /// <summary>
    /// The host's part for the Compete core: the platform services the Android app registers,
    /// answered plainly, and the REST APIs answered by the test's own handler.
    /// </summary>
    public static class CompeteHost
    {
        public static readonly ApiHandler Api = new ApiHandler();

        private static Screen alerts;

        /// <summary>
        /// The alerts the app presents.
        /// </summary>
        public static Screen Alerts => alerts;

        private static readonly Lazy<Exception> load = new Lazy<Exception>(() =>
        {
            ReportingUtil.DeviceReportingUtil = new TestReporting(Api);
            Exception error = null;
            var loader = ModuleLoader.Loader;
            loader.LoadError = e => error = e;
            loader.RegisterPlatform = RegisterPlatform;
            loader.LoadAllModulesSync();
            return error;
        });

        /// <summary>
        /// The platform services as these tests answer them (again after a test started the Android app, which registers its own).
        /// </summary>
        public static void RegisterPlatform()
        {
            Locator.RegisterInstance(Screen.Of<CyleRa.Compete.Alerts.Interfaces.IAlertPresenter>(out alerts));
            Locator.RegisterInstance(PlatformFake.Of<CyleRa.Compete.Device.Services.Interfaces.IDeviceLocationManager>());
            Locator.RegisterInstance(PlatformFake.Of<CyleRa.Compete.Device.Services.Interfaces.IDeviceMovementManager>());
            Locator.RegisterInstance(PlatformFake.Of<CyleRa.Compete.Alerts.Services.IReviewAppPresenter>());
            Locator.RegisterInstance(PlatformFake.Of<CyleRa.Compete.Services.Analytics.Interfaces.IAnalyticsService>());
            Locator.RegisterInstance(PlatformFake.Of<CyleRa.Compete.Services.Common.IPlatformService>());
        }

        /// <summary>
        /// Runs the app's loader once for the test run; the error it reported, if any.
        /// </summary>
        public static Exception Load() => load.Value;

        /// <summary>
        /// Starts the Android side of Compete on a data folder of its own, with every part's resources.
        /// The test's host part has loaded the app already, so the test's platform services stay registered.
        /// </summary>
        public static Android.App.Application StartAndroid()
        {
            var root = global::Host.AppHost.FindRoot();
            Android.App.ActivityThread.DataDirectory = Path.Combine(Path.GetTempPath(), "cylera-host-tests", Guid.NewGuid().ToString("N"));
            return Android.App.ActivityThread.Start(null, typeof(CyleRa.Compete.Droid.Resource), new[] { Path.Combine(root, "038_CyleRaCompeteDroid", "Resources") }
                .Concat(Directory.GetDirectories(root).OrderBy(d => d, StringComparer.Ordinal).Select(d => Path.Combine(d, "Resources")).Where(Directory.Exists)));
        }

        public const string Email = "ann@golf.test";

        public const string CustomerId = "0c0ffee0-0000-4000-8000-000000000001";

        /// <summary>
        /// The customer's token and profile as the authentication API answers them.
        /// </summary>
        public static void AnswerSignIn()
        {
            Api.Replies["/rest/customers/" + Email + "/authentication-token"] = "\"tok-1\"";
            Api.Replies["/rest/customers/" + Email] = "{\"CustomerGuid\":\"" + CustomerId + "\",\"EMailAddress\":\"ann@golf.test\",\"UserName\":\"annlee\",\"FirstName\":\"Ann\",\"LastName\":\"Lee\",\"Gender\":1,\"Address\":{\"City\":\"Par\",\"Country\":\"US\",\"StateProvinceCode\":\"FL\",\"PostalCode\":\"12345\"}}";
        }

        /// <summary>
        /// A Graph API answer that carries the data as a success.
        /// </summary>
        public static string Ok(string data) => "{\"Data\":" + data + ",\"ResultMetadata\":{\"ResponseType\":0}}";

        /// <summary>
        /// A competition with one division (entry fee given) and one round, at course 77, starting tomorrow.
        /// </summary>
        public static string Competition(int id, string title, int entryFee, string more = "") =>
            "{\"CompetitionId\":" + id + ",\"Title\":\"" + title + "\",\"StartTimeUtc\":\"" + DateTime.UtcNow.AddDays(1).ToString("s") + "Z\",\"EndTimeUtc\":\"" +
            DateTime.UtcNow.AddDays(3).ToString("s") + "Z\",\"Divisions\":[{\"DivisionId\":1,\"EntryFee\":" + entryFee + "}],\"Rounds\":[{\"CompetitionRoundId\":2}],\"Courses\":[{\"CourseId\":77}]" + more + "}";

        /// <summary>
        /// Loads the app and signs the customer in through its authentication service.
        /// </summary>
        public static async Task SignIn()
        {
            Load();
            AnswerSignIn();
            await Locator.Get<Cylera.Mobile.Services.AuthenticationService.IAuthenticationService>().AuthenticateUserAsync(Email, "secret", null);
        }
    }

    /// <summary>
    /// A screen (view manager) that records each call the view model makes on it.
    /// </summary>
    public class Screen : DispatchProxy
    {
        public BlockingCollection<(string Name, object[] Args)> Calls { get; private set; }

        /// <summary>
        /// What the screen answers, by member name (a property read is "get_Name").
        /// </summary>
        public Dictionary<string, object> Answers { get; } = new Dictionary<string, object>();

        protected override object Invoke(MethodInfo method, object[] args)
        {
            Calls.Add((method.Name, args));
            return Answers.TryGetValue(method.Name, out var answer) ? answer : PlatformFake.Default(method.ReturnType);
        }

        public static T Of<T>(out Screen screen)
        {
            var proxy = Create<T, Screen>();
            screen = (Screen)(object)proxy;
            screen.Calls = new BlockingCollection<(string, object[])>();
            return proxy;
        }

        /// <summary>
        /// Forgets the calls made so far.
        /// </summary>
        public void Clear()
        {
            while (Calls.TryTake(out _))
            {
            }
        }

        /// <summary>
        /// Waits for the named call and gives its arguments.
        /// </summary>
        public object[] WaitFor(string name)
        {
            var seen = new List<string>();
            for (var until = DateTime.UtcNow.AddSeconds(10); DateTime.UtcNow < until;)
            {
                // Waiting on the app's main thread, the test runs its looper, where the calls come back.
                if (Android.OS.Looper.MyLooper() != null) Android.OS.Looper.MainLooper.RunPending();
                if (!Calls.TryTake(out var call, TimeSpan.FromMilliseconds(20))) continue;
                if (call.Name == name) return call.Args;
                seen.Add(call.Name);
            }
            throw new TimeoutException("The screen was never told " + name + "; it was told " + string.Join(", ", seen));
        }
    }

    /// <summary>
    /// A platform service that does nothing: every call returns the default answer.
    /// </summary>
    public class PlatformFake : DispatchProxy
    {
        protected override object Invoke(MethodInfo method, object[] args) => Default(method.ReturnType);

        /// <summary>
        /// The default answer of a call: a finished task, the type's default value.
        /// </summary>
        public static object Default(Type type)
        {
            if (type == typeof(Task)) return Task.CompletedTask;
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Task<>))
            {
                var result = type.GetGenericArguments()[0];
                return typeof(Task).GetMethod(nameof(Task.FromResult)).MakeGenericMethod(result)
                    .Invoke(null, new[] { result.IsValueType ? Activator.CreateInstance(result) : null });
            }
            return type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
        }

        public static T Of<T>() => Create<T, PlatformFake>();
    }

    /// <summary>
    /// Answers each request by its path; remembers what was sent.
    /// </summary>
    public class ApiHandler : HttpMessageHandler
    {
        public Dictionary<string, string> Replies { get; } = new Dictionary<string, string>();

        private readonly List<(HttpRequestMessage Request, string Body)> sent = new List<(HttpRequestMessage, string)>();
        /// <summary>The requests so far (a copy: the app's background calls may still be adding).</summary>
        public List<(HttpRequestMessage Request, string Body)> Sent { get { lock (sent) return sent.ToList (); } }

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            var body = request.Content == null ? null : await request.Content.ReadAsStringAsync();
            lock (sent) sent.Add((request, body));

            string reply;
            lock (Replies) Replies.TryGetValue(Uri.UnescapeDataString(request.RequestUri.AbsolutePath), out reply);
            return reply == null
                ? new HttpResponseMessage(HttpStatusCode.NotFound) { RequestMessage = request }
                : new HttpResponseMessage(HttpStatusCode.OK) { RequestMessage = request, Content = new StringContent(reply, Encoding.UTF8, "application/json") };
        }
    }

    public class TestReporting : IDeviceReportingUtil
    {
        private readonly HttpMessageHandler handler;

        public TestReporting(HttpMessageHandler handler) => this.handler = handler;

        public HttpMessageHandler GetPlatformMessageHandler(DecompressionMethods methods = DecompressionMethods.GZip | DecompressionMethods.Deflate) => handler;

        public void ReportException(Exception ex, string extraMessage = "")
        {
        }
    }
}
