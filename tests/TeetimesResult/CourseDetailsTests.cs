using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Cylera.Mobile.IxraNex.Api;
using Cylera.Mobile.TeetimesResult.FacilityApiProvider.Refit;
using Cylera.Mobile.TeetimesResult.IxraNexApiProvider.Refit;
using Cylera.Mobile.TeetimesResult.Models;
using Cylera.Mobile.TeetimesResult.Providers;
using Cylera.Mobile.TeetimesResult.ViewModels;
using Cylera.Mobile.TeetimesResult.ViewModels.ViewModels.CourseDetails;
using Refit;
using Xunit;

namespace Tests.TeetimesResult
{
    [Collection("CompeteLocator")]
    public class CourseDetailsTests
    {
        private static readonly RefitSettings Settings = new RefitSettings(new NewtonsoftJsonContentSerializer());

        [Fact]
        public async Task CourseDetailsShowFacilityStatisticsAndSortedReviews()
        {
            var api = new ApiHandler(new Dictionary<string, string>
            {
                ["/rest/channel/5/facilities/42"] = @"{""ID"":42,""Name"":""Pine Hills"",""Description"":""Links course"",""Latitude"":28.5,""Longitude"":-81.4,
                    ""Address"":{""Line1"":""1 Fairway"",""City"":""Orlando"",""StateProvince"":""FL"",""PostalCode"":""32801""},
                    ""RatingSummary"":{""Value"":{""AverageRating"":3.0,""TotalReviewCount"":1}},
                    ""CourseStatistics"":{""Value"":{""Par"":72,""Holes"":18,""Yardage"":6800}}}",
                ["/rest/channel/5/facilities/42/reviews"] = @"{""ProductReviewID"":9,""Reviews"":[
                    {""UserName"":""ann"",""ReviewDate"":""2030-01-01T00:00:00"",""Rating"":3},
                    {""UserName"":""bob"",""ReviewDate"":""2030-03-01T00:00:00"",""Rating"":5}]}",
                ["/facilities/42"] = @"{""Courses"":[{""Images"":[{""Id"":7},{""Id"":7}],
                    ""ReviewStats"":{""Stats"":{""OverallRating"":4.5,""RatingsCount"":2,""RecommendedCount"":2,""SecondaryRatings"":{""Pace"":4.0}}}}]}"
            });
            TestServices.Register<IFacilityApiProvider>(new FacilityApiProvider(
                RestService.For<ICyleRaFacilityDetailsApiRefit>(new HttpClient(api) { BaseAddress = new Uri("http://localhost") }, Settings), new TestChannel()));
            TestServices.Register<ICourseDetailsApiProvider>(new IxraNexApiProvider(
                RestService.For<IIxranexRefit>(new HttpClient(api) { BaseAddress = new Uri("http://localhost") }, Settings)));
            TestServices.Register<IConfigurationProvider>(new ResultsViewModelTests.TestConfig());
            var view = new CourseDetailsView();

            new CourseDetailsViewModel(view).LoadDetails(42);
            var items = await view.Received.Task.WaitAsync(TimeSpan.FromSeconds(10));

            Assert.Contains(api.Requests, u => u.Query.Contains("expand=RatingSummary%7CCourseStatistics"));
            Assert.Equal(new List<string> { "img-7" }, items.OfType<ItemGalleryCourseDetail>().Single().ImagePaths);
            var course = items.OfType<ItemCourseDetail>().Single();
            Assert.Equal("1 Fairway, Orlando, FL 32801", course.Address);
            Assert.Equal((byte?)72, course.Par);
            Assert.Equal(4.5m, course.AverageRatings);
            Assert.Equal(2, course.ReviewCount);
            Assert.Equal(4.0, items.OfType<ItemReviewSummaryCourseDetail>().Single().PaceofPlayRating);
            Assert.Equal(new[] { "bob", "ann" }, items.OfType<ItemReviewCourseDetail>().Select(r => r.UserName));
        }

        private sealed class CourseDetailsView : ICourseDetailsViewManager
        {
            public TaskCompletionSource<List<ItemCourseDetailBase>> Received { get; } = new TaskCompletionSource<List<ItemCourseDetailBase>>();
            public int DaysInCache => 1;
            public void OnCourseDetailsReceived(List<ItemCourseDetailBase> items, bool isSorting) => Received.TrySetResult(items);
            public string GetImageUrl(int imgId, ListingsOrCourses listingsOrCourses, ImageResolution quality = ImageResolution.X180) => $"img-{imgId}";
            public void OnError(Exception ex) => Received.TrySetException(ex);
            public void IsBusy(bool busy) { }
        }
    }
}
