using System;
using System.Text;
using CyleRa.Mobile.Util.DeepLinks;
using CyleRa.Mobile.Util.UriQuery.Model;
using CyleRa.Mobile.Util.UriQuery.Parser;
using Xunit;

namespace CyleRa.Tests.Foundation
{
    public class DeepLinkTests
    {
        private static string Date(DateTime d) => Uri.EscapeDataString(d.ToString("MMM dd yyyy", System.Globalization.CultureInfo.InvariantCulture));

        [Fact]
        public void SearchLinkGivesTheQueryWithItsFilters()
        {
            var day = DateTime.Today.AddDays(3);
            var link = $"https://www.teebooking.example/tee-times/search#date={Date(day)}&players=2&holes=2&pricemin=10&pricemax=80&timemin=14&promo=SPRING";

            var query = new SearchQueryParser().Parse(link);

            Assert.Equal(day, query.Date);
            Assert.Equal(2, query.PlayerCount);
            Assert.Equal(2, query.HoleCountCode);
            Assert.Equal(10, query.PriceMin);
            Assert.Equal(80, query.PriceMax);
            Assert.Equal("SPRING", query.PromoCode);
            Assert.Equal(day.AddHours(7), query.GetStartTime());
            // The window is open at the end: it runs to midnight.
            Assert.Equal(day.AddDays(1), query.GetEndTime());
        }

        [Fact]
        public void SearchLinkCoordinatesReadAlikeOnAGermanDevice()
        {
            var culture = System.Globalization.CultureInfo.CurrentCulture;
            System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                var query = new SearchQueryParser().Parse("https://www.teebooking.example/tee-times/search?latitude=39.74&longitude=-104.99");

                Assert.Equal(39.74, query.Latitude);
                Assert.Equal(-104.99, query.Longitude);
            }
            finally
            {
                System.Globalization.CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void PastDateIsMovedToTodayUnlessAllowed()
        {
            var past = DateTime.Today.AddDays(-5);
            var link = $"https://www.teebooking.example/tee-times/search?date={Date(past)}";

            Assert.Equal(DateTime.Today, new SearchQueryParser().Parse(link, false).Date);
            Assert.Equal(past, new SearchQueryParser().Parse(link, true).Date);
        }

        [Fact]
        public void OneSearchLinkReadTwiceGivesEqualQueries()
        {
            var link = $"https://www.teebooking.example/tee-times/search?date={Date(DateTime.Today.AddDays(2))}&players=2&sortby=name.0";

            var first = new SearchQueryParser().Parse(link);
            var second = new SearchQueryParser().Parse(link);

            Assert.Equal(first, second);
            Assert.Equal(first.GetHashCode(), second.GetHashCode());
        }

        [Fact]
        public void PromoLinkReadsPackedAndPlainParameters()
        {
            var packed = Convert.ToBase64String(Encoding.UTF8.GetBytes("pageTitle=Spring%20Sale&contentUrl=https%3A%2F%2Fcdn.example%2Fp.html"));
            var parser = new PromoQueryParser();

            var fromPacked = parser.Parse($"https://www.teebooking.example/promo?query={packed}");
            var plain = parser.Parse("https://www.teebooking.example/promo?primaryActionTitle=Book");

            Assert.Equal("Spring Sale", fromPacked.PageTitle);
            Assert.Equal("https://cdn.example/p.html", fromPacked.ContentUrl);
            Assert.Equal("Promotion", plain.PageTitle);
            Assert.Equal("Book", plain.PrimaryActionTitle);
        }

        [Fact]
        public void BadPromoDataIsReportedThroughParserDidFail()
        {
            Exception failure = null;
            var parser = new PromoQueryParser { ParserDidFail = e => failure = e };

            var query = parser.Parse("https://www.teebooking.example/promo?query=%%%not-base64");

            Assert.Null(query);
            Assert.IsType<FormatException>(failure);
        }

        [Fact]
        public void WebLinksAreBuiltOnTheBaseUrl()
        {
            var builder = new LinkBuilder(" https://www.teebooking.example/ ");

            Assert.Equal("https://www.teebooking.example/courses/42", builder.GetAbsoluteUrl("/courses/{0}", "42"));
            Assert.Equal("https://www.teebooking.example/account/booking-history/7/details?sanitized=true", GnDeepLinkUtil.GetReservationUrl("7", true));
        }
    }
}
