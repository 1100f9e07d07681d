// Stand-in for Plugin.Geolocator (Xam.Plugin.Geolocator): the device's position. There is no
// device here, so a run or a test sets the position with CrossGeolocator.SetPosition; until one
// is set, asking for it times out. Only the members the project's files call.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Plugin.Geolocator.Abstractions;

namespace Plugin.Geolocator.Abstractions
{
    public class Position
    {
        public Position()
        {
        }

        public Position(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public DateTimeOffset Timestamp { get; set; }
    }

    public class Address
    {
        public string CountryCode { get; set; }

        public string AdminArea { get; set; }
    }

    public interface IGeolocator
    {
        double DesiredAccuracy { get; set; }

        bool IsListening { get; }

        bool IsGeolocationAvailable { get; }

        bool IsGeolocationEnabled { get; }

        Task<Position> GetPositionAsync(TimeSpan? timeout = null, CancellationToken? token = null, bool includeHeading = false);

        Task<IEnumerable<Address>> GetAddressesForPositionAsync(Position position, string mapKey = null);
    }
}

namespace Plugin.Geolocator
{
    public static class CrossGeolocator
    {
        private static readonly DeviceGeolocator device = new DeviceGeolocator();

        public static IGeolocator Current => device;

        /// <summary>
        /// Sets the position the device reports; null takes the fix away.
        /// </summary>
        public static void SetPosition(Position position)
        {
            device.Position = position;
        }

        private sealed class DeviceGeolocator : IGeolocator
        {
            public volatile Position Position;

            public double DesiredAccuracy { get; set; } = 100;

            public bool IsListening => false;

            public bool IsGeolocationAvailable => true;

            public bool IsGeolocationEnabled => true;

            public Task<Position> GetPositionAsync(TimeSpan? timeout = null, CancellationToken? token = null, bool includeHeading = false)
            {
                var position = Position;
                if (position == null)
                {
                    throw new TimeoutException("No position fix");
                }

                return Task.FromResult(new Position(position.Latitude, position.Longitude) { Timestamp = DateTimeOffset.Now });
            }

            // The host has no geocoder: no address is known for any position.
            public Task<IEnumerable<Address>> GetAddressesForPositionAsync(Position position, string mapKey = null)
            {
                return Task.FromResult<IEnumerable<Address>>(new List<Address>());
            }
        }
    }
}
