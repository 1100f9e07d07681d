using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cylera.Smart.Play.Model.Data;
using Cylera.Smart.Play.Model.DataContracts;
using Cylera.Smart.Play.Model.Providers;
using Cylera.Smart.Play.Model.Services.LandingPage;
using Cylera.Smart.Play.Model.Services.Vendor;
using Cylera.Smart.Play.Services.Devices;
using Cylera.Smart.Play.Services.LandingPage;
using Cylera.Smart.Play.ViewModels.LandingPage;
using Cylera.Smart.Play.ViewModels.LandingPage.Data;
using Cylera.Mobile.Services.Common.Providers;
using Moq;
using Tests.SmartPlay;
using Xunit;

namespace Tests.CourseAppCore
{
    [Collection("CompeteLocator")]
    public class SmartPlayLandingTests
    {
        class Screen : ILandingPageViewManager
        {
            public readonly TaskCompletionSource<IList<LandingPageItem>> Items = new TaskCompletionSource<IList<LandingPageItem>>();
            public bool MenuOffered;
            public bool Busy;
            public ISmartPlayLandingPageService LandingPageService { get; set; }
            public long? FacilityId { get; set; }
            public bool IsOnBackgroundMode => false;
            public void InvokeActionOnMainThread(Action action) => action();
            public void IsBusy(object sender, bool isBusy) => Busy = isBusy;
            public void OnLandingPageResult(IList<LandingPageItem> landingPageItems) => Items.TrySetResult(landingPageItems);
            public void DisplaySmartPlayMenuButtons(bool isSmartPlayMenuEnabled, string startBtnLabel, string exploreBtnLabel) => MenuOffered = isSmartPlayMenuEnabled;
            public void ShowError(string message, Exception ex) => Items.TrySetException(ex);
            public void ShowAllOrders() { }
            public void ShowOrder(string orderId, long facilityId) { }
            public void ShowCheckIn(SmartPlayReservationDetail reservation) { }
            public void BackToLandingPage(bool reload = true) { }
            public void FindDifferentCourse(List<BaseNearbyCourse> nearbyCourseList) { }
            public void ShowAppSettings() { }
            public void ShowMenu() { }
        }

        [Fact]
        public async Task LandingPageShowsTheCourseTheGolferIsAtAndOffersItsMenu()
        {
            var host = new SmartPlayHost(signedIn: false);
            host.Http.Answer("GET", "/rest/channel/21/facilities",
                @"[{""ID"":42,""Name"":""Desert Links"",""FacilityVendors"":{""Value"":{""Vendors"":[{""VendorId"":""V1""}]}}}]");
            host.Http.Answer("GET", "/internal/course/42/settings", @"{""VendorId"":""V1"",""EnableSmartPlayMenu"":true}");
            var devices = new SmartPlayDevicesService(new Mock<ISmartPlayWebApiProvider>().Object, Mock.Of<IChannelIdProvider>(), host.General.Object);
            var landing = new SmartPlayLandingPageService(new Mock<ISmartPlayOrderApiProvider>().Object,
                host.Vendor, host.General.Object, devices, host.Auth.Object, host.Orders, host.CheckIn);
            var screen = new Screen { LandingPageService = landing };
            var viewModel = new LandingPageViewModel(screen, landing);
            viewModel.SubscribeEvents();

            viewModel.Load();

            var course = Assert.IsType<CourseGeneralInfoItem>(Assert.Single(await screen.Items.Task));
            Assert.Equal("Desert Links", course.CourseName);
            Assert.True(course.IsSmartPlayMenuEnabled);
            Assert.True(screen.MenuOffered);
        }

        [Fact]
        public void LandingPageAnsweredWithoutAResponseStopsShowingBusy()
        {
            var landing = new Mock<ISmartPlayLandingPageService>();
            landing.Setup(l => l.VendorService).Returns(Mock.Of<ISmartPlayVendorService>());
            landing.Setup(l => l.LoadLandingPage(It.IsAny<long?>()))
                .Callback(() => landing.Raise(l => l.LoadLandingPageResponse += null, landing.Object, (LandingPageResponse)null));
            var screen = new Screen();
            var viewModel = new LandingPageViewModel(screen, landing.Object);
            viewModel.SubscribeEvents();

            viewModel.Load();

            Assert.False(screen.Busy);
        }

        [Fact]
        public async Task LandingPageListsEachRecentOrderWhenOneOrdersDetailCannotBeHad()
        {
            var host = new SmartPlayHost();
            host.Http.Answer("GET", "/internal/vendors/V1/course/42/order/1", @"{""OrderId"":""1"",""OrderNumber"":""INV1""}");
            var landing = new Mock<ISmartPlayLandingPageService>();
            landing.Setup(l => l.VendorService).Returns(host.Vendor);
            landing.Setup(l => l.OrderService).Returns(host.Orders);
            landing.Setup(l => l.GeneralProvider).Returns(host.General.Object);
            // The landing page service answers from a pool thread, with the orders placed at the course.
            landing.Setup(l => l.LoadLandingPage(It.IsAny<long?>())).Callback(() => Task.Run(() => landing.Raise(l => l.LoadLandingPageResponse += null, landing.Object,
                new LandingPageResponse { LatestOrders = new OrderSummariesResponse { ResponseOrderList = new List<OrderListResponse> {
                    new OrderListResponse { OrderId = "1", OrderNumber = "INV1", FacilityId = 42, DateCreated = new DateTime(2026, 5, 1, 10, 0, 0) },
                    new OrderListResponse { OrderId = "2", OrderNumber = "INV2", FacilityId = 42, DateCreated = new DateTime(2026, 5, 1, 11, 0, 0) } } } })));
            var screen = new Screen();
            var viewModel = new LandingPageViewModel(screen, landing.Object);
            viewModel.SubscribeEvents();

            viewModel.Load();

            var orders = (await screen.Items.Task.WaitAsync(TimeSpan.FromSeconds(10))).Cast<LatestOrderCellItem>().ToList();
            Assert.Equal(new[] { "Order #INV2", "Order #INV1" }, orders.Select(o => o.OrderNumber));
            Assert.All(orders, o => Assert.Equal(Cylera.Smart.Play.ViewModels.Utils.CommonText.LandingPageMenuOrderStatesDefault, o.Status));
        }
    }
}
