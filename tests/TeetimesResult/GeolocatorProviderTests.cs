using System.Threading.Tasks;
using Cylera.Mobile.TeetimesResult.Geolocation;
using Plugin.Geolocator;
using Plugin.Geolocator.Abstractions;
using Xunit;

namespace Tests.TeetimesResult
{
    [Collection("CompeteLocator")]
    public class GeolocatorProviderTests
    {
        [Fact]
        public async Task CurrentLocationIsTheDevicePosition()
        {
            CrossGeolocator.SetPosition(new Position(40.7, -74.0));

            var result = await new GeolocatorProvider().GetLocation();

            Assert.True(result.Success);
            Assert.Equal(40.7, result.Result.Lat);
            Assert.Equal(-74.0, result.Result.Lon);
        }
    }
}
