using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Cylera.Geofence.Common.Model;
using Cylera.Geofence.Provider;
using Cylera.Smart.Play.Model.Services.Devices;
using CyleRa.SmartPlay.WebApi.Contracts;
using Xunit;

namespace Tests.TeetimesResult
{
    public class GeofenceApiServiceProviderTests
    {
        [Fact]
        public async Task NearbyLocationsBecomeGeofences()
        {
            var devices = new TestDevices
            {
                Found = new List<LocationResult> { null, new LocationResult { FacilityId = 7, Name = "Pine Hills", Latitude = 28.5, Longitude = -81.4, RadiusMeters = 400, Distance = 1.2 } }
            };

            var geofences = await new GeofenceApiServiceProvider(devices).GetNearbyGeofencesAsync(new GeoCoordinate { Latitude = 28.4, Longitude = -81.3 });

            var geofence = Assert.Single(geofences);
            Assert.Equal(7, geofence.FacilityId);
            Assert.Equal("Pine Hills", geofence.FacilityName);
            Assert.Equal(400, geofence.RadiusInMeters);
            Assert.Equal(28.5, geofence.Location.Latitude);
            Assert.Equal(28.4, devices.SearchedLatitude);
        }

        [Fact]
        public async Task CancelledPositionUpdateIsATimeout()
        {
            var devices = new TestDevices { Fail = new TaskCanceledException() };

            await Assert.ThrowsAsync<TimeoutException>(() => new GeofenceApiServiceProvider(devices).UpdateCurrentPositionAsync(new GeoCoordinate(), 7));
        }

        private sealed class TestDevices : ISmartPlayDevicesService
        {
            public IList<LocationResult> Found { get; set; }
            public Exception Fail { get; set; }
            public double SearchedLatitude { get; private set; }

            public Task<IList<LocationResult>> SearchLocationsAsync(double latitude, double longitude, double radius, int limit, int? channelId = null)
            {
                SearchedLatitude = latitude;
                return Task.FromResult(Found);
            }

            public Task UpdateCurrentPositionForDevice(double latitude, double longitude, long facilityId) => Fail == null ? Task.CompletedTask : Task.FromException(Fail);
            public Task UpdateCustomerInformationForDevice(string customerId, string name, string email, string phone, string avatarUrl) => Task.CompletedTask;
            public Task AssociateOrderIdWithDevice(int orderId) => Task.CompletedTask;
        }
    }
}
