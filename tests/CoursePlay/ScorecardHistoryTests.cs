using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using CyleRa.CoursePlay;
using CyleRa.CoursePlay.Account.Model;
using CyleRa.CoursePlay.Scoring.Score;
using CyleRa.CoursePlay.Service;
using CyleRa.CoursePlay.Service.BackendRoundScorecard;
using CyleRa.CoursePlay.Service.Refit;
using Cylera.Mobile.Services.Common.EventArguments;
using Refit;
using Xunit;

namespace Tests.CoursePlay
{
    public class ScorecardHistoryTests
    {
        class Backend : HttpMessageHandler
        {
            public List<string> Requests = new List<string>();

            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                var path = request.RequestUri.PathAndQuery;
                Requests.Add(request.Method + " " + path);
                var json = path.Contains("offset=0") ? @"{""data"":[{""id"":1},{""id"":2}],""total"":3}"
                    : path.Contains("offset=2") ? @"{""data"":[{""id"":3}],""total"":3}"
                    : path.EndsWith("/rounds/2") && request.Method == HttpMethod.Get ? ScoringApiTests.RoundJson
                    : "";
                return Task.FromResult(new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(json, Encoding.UTF8, "application/json") });
            }
        }

        class Screen : IScorecardHistoryPresenter
        {
            public event EventHandler<BoolEventArgs> QueryScorecardHistoryEvent;
            public event EventHandler<IntEventArgs> QueryScorecardDetailEvent;
            public event EventHandler<IntEventArgs> DeleteScorecardIdEvent;
            public PagedList<RoundData> History;
            public string StaticAction;
            public TaskCompletionSource<RoundData> Detail = new TaskCompletionSource<RoundData>();
            public TaskCompletionSource<bool> Deleted = new TaskCompletionSource<bool>();
            public void Query(bool more) => QueryScorecardHistoryEvent?.Invoke(null, new BoolEventArgs(more));
            public void Open(int id) => QueryScorecardDetailEvent?.Invoke(null, new IntEventArgs(id));
            public void Delete(int position) { var id = History.Data[position].Id; History.Data.RemoveAt(position); DeleteScorecardIdEvent?.Invoke(this, new IntEventArgs(id)); }
            public void UpdateLoadingUi() { }
            public void RequireAuthentication(string title, string message, string action) => StaticAction = action;
            public void ShowNoScorecards(string title, string message, string action) => StaticAction = action;
            public void OnScorecardHistory(PagedList<RoundData> history) => History = history;
            public void OnScorecardDetail(RoundData round) => Detail.SetResult(round);
            public void OnScorecardDeleted() => Deleted.SetResult(true);
            public void OnException(Exception exception) { Detail.TrySetException(exception); Deleted.TrySetException(exception); throw exception; }
        }

        [Fact]
        public async Task HistoryPagesOpensAndDeletesTheUsersRounds()
        {
            var backend = new Backend();
            var cache = new DeviceCache { User = new GuidScoringUser { Guid = "g", User = new User { Id = 42 } } };
            var api = RestService.For<IScoringRoundApiRefit>(new HttpClient(backend) { BaseAddress = new Uri("http://localhost/v1.1") }, new RefitSettings(new NewtonsoftJsonContentSerializer()));
            var manager = new BackendRoundScorecardManager(api, cache);
            var screen = new Screen();
            manager.SetScorecardPresenter(screen);

            await manager.LoadHistoryAsync(false);
            await manager.LoadHistoryAsync(true);
            await manager.LoadHistoryAsync(true);
            Assert.Equal(new[] { 1, 2, 3 }, screen.History.Data.Select(r => r.Id));
            Assert.Equal(2, backend.Requests.Count);
            Assert.Contains("filter=userId%3Aeq%3A42", backend.Requests[0]);

            screen.Open(2);
            Assert.Equal(7, (await screen.Detail.Task).Id);
            screen.Delete(0);
            await screen.Deleted.Task;
            Assert.Equal("DELETE /v1.1/rounds/1", backend.Requests.Last());
            Assert.Equal(2, screen.History.Total);
            Assert.False(manager.IsLoading());

            manager.ClearHistoryCache();
            cache.User = null;
            await manager.LoadHistoryAsync(true);
            Assert.Equal(ScorecardHistoryResource.LoginToViewScorecardsAction, screen.StaticAction);
        }
    }
}
