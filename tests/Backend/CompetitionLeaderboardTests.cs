extern alias server;
using System;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using server::Backend;
using Microsoft.AspNetCore.Builder;
using Xunit;

namespace Tests.BackendStandIn
{
    /// <summary>
    /// The backend stand-in's competition rules, through its own routes on a local port: a
    /// competition is found by the code given at its creation from another account, and its
    /// leaderboard orders the entries by the scores posted to them.
    /// </summary>
    public class CompetitionLeaderboardTests
    {
        static HttpClient http;

        static async Task<JsonNode> Send (HttpMethod method, string path, string token, object body = null)
        {
            var request = new HttpRequestMessage (method, path);
            request.Headers.Host = "api.booking.example";
            if (token != null)
                request.Headers.Add ("Authorization", token);
            if (body != null)
                request.Content = new StringContent (System.Text.Json.JsonSerializer.Serialize (body), Encoding.UTF8, "application/json");
            var text = await (await http.SendAsync (request)).Content.ReadAsStringAsync ();
            return text.Length == 0 ? null : JsonNode.Parse (text);
        }

        static async Task<string> SignUp (string name)
        {
            await Send (HttpMethod.Put, "/rest/customers", null, new { EMailAddress = name + "@example.com", Password = "Passw0rd!", FirstName = name, LastName = "Golfer" });
            var request = new HttpRequestMessage (HttpMethod.Post, "/rest/customers/" + name + "@example.com/authentication-token") {
                Content = new StringContent ("{\"Password\":\"Passw0rd!\"}", Encoding.UTF8, "application/json"),
            };
            request.Headers.Host = "api.booking.example";
            return await (await http.SendAsync (request)).Content.ReadAsStringAsync ();
        }

        [Fact]
        public async Task FoundByItsCodeFromAnotherAccount_LeaderboardFollowsThePostedScores ()
        {
            await using var app = WebApplication.CreateBuilder (new [] { "--urls", "http://127.0.0.1:0" }).Build ();
            Accounts.Map (app);
            Social.Map (app);
            Compete.Map (app);
            await app.StartAsync ();
            http = new HttpClient { BaseAddress = new Uri (app.Urls.First ()) };
            var ann = await SignUp ("ann");
            var ben = await SignUp ("ben");

            var created = (await Send (HttpMethod.Post, "/api/v2/compete/competitions/createSimple", ann, new { Title = "Medal", GolfCourseId = 101, HandicapPercentage = 0, EndDateTimeUtc = DateTime.UtcNow.AddDays (2) })) ["Data"];
            var code = (string) created ["CompetitionSearchCode"];
            var found = await Send (HttpMethod.Get, "/api/v2/compete/competitions/searchCode/" + code.ToLower (), ben);
            Assert.Equal ("Medal", (string) found ["Data"] ["Title"]);
            Assert.Equal (4, (int) (await Send (HttpMethod.Get, "/api/v2/compete/competitions/searchCode/ZZZZZZ", ben)) ["ResultMetadata"] ["ResponseType"]);

            var path = "/api/v2/compete/competitions/" + created ["CompetitionId"] + "/divisions/" + created ["Divisions"] [0] ["DivisionId"];
            var board = path + "/rounds/" + created ["Rounds"] [0] ["CompetitionRoundId"];
            var rounds = new int [2];
            var tokens = new [] { ann, ben };
            for (var i = 0; i < 2; i++) {
                await Send (HttpMethod.Post, path + "/entries", tokens [i], new { });
                rounds [i] = (int) (await Send (HttpMethod.Post, "/api/v2/scoring/playerRounds", tokens [i], new { GolfCourseId = 101, TeeMarker = "Blue", RoundTypeId = 3 })) ["Data"] ["PlayerRoundId"];
                await Send (HttpMethod.Post, board + "/scorecards", tokens [i], new { PlayerRoundId = rounds [i] });
            }
            async Task<string> Order () => string.Join (",", ((JsonArray) (await Send (HttpMethod.Get, board + "/leaderBoard?page=1&recordsPerPage=20", ann)) ["Data"] ["Items"])
                .Select (e => (string) e ["GivenName"] + (int) e ["Rank"] ["Rank"]));

            await Send (HttpMethod.Put, "/api/v2/scoring/playerRounds/" + rounds [0] + "/holes", ann, new { HoleScores = new [] { new { HoleNumber = 1, GrossStrokes = 5 }, new { HoleNumber = 2, GrossStrokes = 4 } } });
            Assert.Equal ("ann1,ben2", await Order ());
            await Send (HttpMethod.Put, "/api/v2/scoring/playerRounds/" + rounds [1] + "/holes", ben, new { HoleScores = new [] { new { HoleNumber = 1, GrossStrokes = 3 }, new { HoleNumber = 2, GrossStrokes = 4 } } });
            Assert.Equal ("ben1,ann2", await Order ());
            await Send (HttpMethod.Put, "/api/v2/scoring/playerRounds/" + rounds [0] + "/holes", ann, new { HoleScores = new [] { new { HoleNumber = 1, GrossStrokes = 3 } } });
            Assert.Equal ("ann1,ben1", await Order ());
            await app.StopAsync ();
        }
    }
}
