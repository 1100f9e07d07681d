using System;
using System.Collections.Generic;
using System.Net.Http;
using CyleRa.Model;
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json;
using Refit;

namespace Tests.CourseAppScreens
{
    /// <summary>
    /// The course app's settings as its config file gives them (application 7, main course 42), and
    /// Refit clients over the test's own HTTP handler.
    /// </summary>
    internal static class ScreensConfig
    {
        static readonly object gate = new object();

        public static void Ensure()
        {
            lock (gate)
            {
                if (CyleRaAppConfig.Configuration != null) return;
                CyleRaAppConfig.Configuration = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string>
                {
                    ["mainFacilityId"] = "42",
                    ["applicationId"] = "7",
                    ["baseApiUrl"] = "https://api.test",
                    ["apiSecretKey"] = "secret",
                    ["bookingEngineId"] = "be1",
                }).Build();
            }
        }

        public static T Api<T>(HttpMessageHandler handler)
            => RestService.For<T>(new HttpClient(handler) { BaseAddress = new Uri("https://api.test") },
                new RefitSettings(new NewtonsoftJsonContentSerializer(new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore })));
    }
}
