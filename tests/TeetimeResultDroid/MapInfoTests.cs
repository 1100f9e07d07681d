using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Cylera.Mobile.TeetimeResult.Droid;
using Xunit;

namespace Tests.TeetimeResultDroid
{
    public class MapInfoTests
    {
        [Fact]
        public void FittingResultsWidensANearbyGroupToTenMilesAndKeepsASpreadOnesArea()
        {
            var mapInfo = new MapInfo(new GoogleMap(), null);
            double reportedRadius = 0;
            mapInfo.OnMapRegionChanged = (center, radius) => reportedRadius = radius;

            // Two courses about a mile apart.
            var bounds = new LatLngBounds.Builder().Include(new LatLng(28.50, -81.40)).Include(new LatLng(28.51, -81.39)).Build();
            mapInfo.UpdateCamera(bounds);
            Assert.Equal(10, reportedRadius, 1);
            Assert.Equal(bounds.Center.Latitude, mapInfo.Center.Latitude, 6);

            // About 69 miles of latitude and 61 miles of longitude: the radius is half the
            // shorter side.
            mapInfo.UpdateCamera(new LatLngBounds.Builder().Include(new LatLng(28.0, -82.0)).Include(new LatLng(29.0, -81.0)).Build());
            Assert.InRange(mapInfo.RadiusMiles, 29, 31);
            Assert.Equal(31, mapInfo.RadiusMilesRounded);
        }
    }
}
