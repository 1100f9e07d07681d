using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Refit;

namespace Tests.SharedServices
{
    /// <summary>
    /// The tests' own server side: answers "METHOD /path" with canned JSON and keeps each request.
    /// </summary>
    public class ApiStub : HttpMessageHandler
    {
        readonly Dictionary<string, Queue<(HttpStatusCode, string)>> routes = new Dictionary<string, Queue<(HttpStatusCode, string)>>();

        public List<(HttpRequestMessage Request, string Body)> Requests { get; } = new List<(HttpRequestMessage, string)>();

        public ApiStub On(string route, string json, HttpStatusCode status = HttpStatusCode.OK)
        {
            if (!routes.TryGetValue(route, out var answers))
            {
                routes[route] = answers = new Queue<(HttpStatusCode, string)>();
            }
            answers.Enqueue((status, json));
            return this;
        }

        public int Count(string route) => Requests.FindAll(r => Route(r.Request) == route).Count;

        public (HttpRequestMessage Request, string Body) Last(string route) => Requests.FindLast(r => Route(r.Request) == route);

        static string Route(HttpRequestMessage request) => $"{request.Method} {Uri.UnescapeDataString(request.RequestUri.AbsolutePath)}";

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            var body = request.Content == null ? null : await request.Content.ReadAsStringAsync();
            lock (Requests)
            {
                Requests.Add((request, body));
            }

            var route = Route(request);
            if (!routes.TryGetValue(route, out var answers) || answers.Count == 0)
            {
                return new HttpResponseMessage(HttpStatusCode.NotFound) { RequestMessage = request, Content = new StringContent("") };
            }
            // The last answer stays for any further call.
            var (status, json) = answers.Count > 1 ? answers.Dequeue() : answers.Peek();
            return new HttpResponseMessage(status) { RequestMessage = request, Content = new StringContent(json ?? "", Encoding.UTF8, "application/json") };
        }

        /// <summary>
        /// A Refit client over this stub with the Json.NET settings the apps build their clients
        /// with.
        /// </summary>
        public T Client<T>(HttpMessageHandler chain = null)
        {
            var client = new HttpClient(chain ?? this) { BaseAddress = new Uri("http://api.test") };
            return RestService.For<T>(client, new RefitSettings { ContentSerializer = new NewtonsoftJsonContentSerializer() });
        }
    }
}
