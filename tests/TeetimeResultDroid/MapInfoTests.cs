using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Cylera.Mobile.TeetimeResult.Droid;
using Xunit;

namespace Tests.TeetimeResultDroid
{
    public class MapInfoTests
    {
        [Fact]
        public void FittingNearbyResultsWidensTheSearchAreaToTenMiles()
        {
            var map = new GoogleMap();
            var mapInfo = new MapInfo(map, null);
            double reportedRadius = 0;
            mapInfo.OnMapRegionChanged = (center, radius) => reportedRadius = radius;

            // Two courses about a mile apart.
            var bounds = new LatLngBounds.Builder()
                .Include(new LatLng(28.50, -81.40))
                .Include(new LatLng(28.51, -81.39))
                .Build();
            mapInfo.UpdateCamera(bounds);

            Assert.Equal(10, reportedRadius, 1);
            Assert.Equal(bounds.Center.Latitude, mapInfo.Center.Latitude, 6);
        }

        [Fact]
        public void FittingSpreadResultsKeepsTheirArea()
        {
            var map = new GoogleMap();
            var mapInfo = new MapInfo(map, null);

            // About 69 miles of latitude and 61 miles of longitude: the radius is half the
            // shorter side.
            var bounds = new LatLngBounds.Builder()
                .Include(new LatLng(28.0, -82.0))
                .Include(new LatLng(29.0, -81.0))
                .Build();
            mapInfo.UpdateCamera(bounds);

            Assert.InRange(mapInfo.RadiusMiles, 29, 31);
            Assert.Equal(31, mapInfo.RadiusMilesRounded);
        }
    }
}
