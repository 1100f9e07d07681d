using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.Business.SmartPlay;
using Cylera.Smart.Play.ViewModels.OrderHistory.Data;
using Moq;
using Tests.SmartPlay;
using Xunit;

namespace Tests.CourseAppScreens
{
    public class SmartPlayOrdersTests
    {
        // Order 1 is open (status 1) and ordered through SmartPlay; order 2 is past (status 2) at
        // another course, so the main-course filter leaves it out.
        const string Orders = @"[
            {""OrderId"":""o1"",""OrderNumber"":""101"",""FacilityId"":42,""DateCreated"":""2026-12-13T10:00:00"",""OrderStatus"":{""Id"":1,""Name"":""Open""},""Note"":""SmartPlay order""},
            {""OrderId"":""o2"",""OrderNumber"":""102"",""FacilityId"":7,""DateCreated"":""2026-12-12T10:00:00"",""OrderStatus"":{""Id"":2,""Name"":""Done""},""Note"":""SmartPlay order""}]";

        [Fact]
        public async Task OrderHistory_ListsTheMainCoursesOrders_AndASmartPlayNoteOpensTheOrderScreen()
        {
            ScreensConfig.Ensure();
            var host = new SmartPlayHost();
            host.Http.Answer("POST", $"/internal/vendors/{SmartPlayHost.VendorId}/orders-search", Orders);
            var view = new Mock<ICustomOrderHistoryViewManager>();
            view.Setup(v => v.FilterByActiveFacility).Returns(true);
            view.Setup(v => v.InvokeActionOnMainThread(It.IsAny<Action>())).Callback<Action>(a => a());
            var shown = new TaskCompletionSource<List<OrderHistoryItem>>();
            view.Setup(v => v.OnOrderHistoryResult(It.IsAny<List<OrderHistoryItem>>())).Callback<List<OrderHistoryItem>>(i => shown.TrySetResult(i));

            var screen = new CustomOrderHistoryViewModel(view.Object, host.Orders, host.Vendor);
            screen.SubscribeEvents();
            screen.Load();
            var items = await shown.Task.WaitAsync(TimeSpan.FromSeconds(10));

            var cell = items.OfType<OrderHistoryCellItem>().Single();
            Assert.Equal("101", cell.OrderNumber);
            cell.TouchOrder();
            view.Verify(v => v.ShowOrder("o1", 42L));
        }
    }
}
