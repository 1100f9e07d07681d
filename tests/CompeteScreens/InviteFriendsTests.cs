using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Features.Friends.ViewModels;
using CyleRa.Compete.Social.Models;
using Xunit;
using static Tests.CompeteCore.CompeteHost;

namespace Tests.CompeteScreens
{
    /// <summary>
    /// Inviting golfers to a competition from the friend list, as its screen builds the view model.
    /// </summary>
    [Collection("CompeteLocator")]
    public class InviteFriendsTests
    {
        const string Bo = "0c0ffee0-0000-4000-8000-0000000000b0";
        const string Cy = "0c0ffee0-0000-4000-8000-0000000000c1";

        [Fact]
        public async Task A_friend_picked_and_a_guest_added_by_email_are_invited_and_an_entered_friend_is_not_offered()
        {
            await SignIn();
            Api.Replies["/api/v1/customer/friends"] = Ok("{\"Items\":[{\"CustomerId\":\"" + Bo + "\",\"FirstName\":\"Bo\"},{\"CustomerId\":\"" + Cy + "\",\"FirstName\":\"Cy\"}],\"Paging\":{}}");
            Api.Replies["/api/v2/compete/competitions/6/divisions/1/entries"] = Ok("{\"Items\":[{\"DivisionId\":1,\"CustomerProfile\":{\"CustomerId\":\"" + Bo + "\"}}],\"Paging\":{}}");
            Api.Replies["/api/v2/compete/competitions/6/invites"] = Ok("{\"Items\":[],\"Paging\":{}}");
            var viewModel = new CompInvitesFriendListViewModel(Tests.CompeteCore.Screen.Of<IBaseFriendListViewManager>(out var screen))
            {
                ItemsPerPage = 20, ShowAddFriendByEmail = true, CompetitionId = 6, DivisionId = 1
            };
            viewModel.Initialize();
            viewModel.Load();

            var rows = (List<ViewItem>)screen.WaitFor(nameof(IBaseFriendListViewManager.LoadItems))[0];
            var friends = rows.OfType<CustomerProfileViewItem>().ToList();
            Assert.Equal("Entered", Assert.IsType<CompInviteProfileViewItem>(friends[0]).State);
            friends[0].TriggerOnClick();
            friends[1].TriggerOnClick();
            rows.OfType<AddEmailItem>().Single().TriggerOnClick();
            screen.WaitFor(nameof(IBaseFriendListViewManager.ShowAddNewInviteByEmail));
            viewModel.AddNewInviteByEmail("dee@golf.test");
            Api.Replies["/api/v2/compete/competitions/6/invites"] = Ok("[]");
            viewModel.SendFriendSelection();

            var body = Sent(HttpMethod.Post, "/api/v2/compete/competitions/6/invites");
            Assert.Contains("\"CustomerIds\":[\"" + Cy + "\"]", body);
            Assert.Contains("\"EmailAddresses\":[\"dee@golf.test\"]", body);
        }

        static string Sent(HttpMethod method, string path)
        {
            for (var waited = 0; waited < 100; waited++)
            {
                var sent = Api.Sent.LastOrDefault(x => x.Request.Method == method && x.Request.RequestUri.AbsolutePath == path);
                if (sent.Request != null) return sent.Body;
                Thread.Sleep(100);
            }
            throw new TimeoutException(method + " " + path + " was never sent");
        }
    }
}
