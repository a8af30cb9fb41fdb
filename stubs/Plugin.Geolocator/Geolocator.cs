// Stand-in for Plugin.Geolocator (not served here): the device's location. The phone stand-in
// sets the position the device reports; with none set, location is unavailable.
using System;
using System.Threading;
using System.Threading.Tasks;
using Plugin.Geolocator.Abstractions;

namespace Plugin.Geolocator
{
    public static class CrossGeolocator
    {
        public static GeolocatorImplementation Current { get; } = new GeolocatorImplementation();
    }

    public class GeolocatorImplementation
    {
        /// <summary>
        /// Where the device is, or null when it has no fix.
        /// </summary>
        public Position DevicePosition { get; set; }

        public bool IsGeolocationAvailable => DevicePosition != null;

        public bool IsGeolocationEnabled => DevicePosition != null;

        public Task<Position> GetPositionAsync(TimeSpan? timeout = null, CancellationToken? token = null, bool includeHeading = false)
        {
            if (DevicePosition == null)
            {
                throw new InvalidOperationException("Location is unavailable.");
            }
            return Task.FromResult(new Position(DevicePosition.Latitude, DevicePosition.Longitude));
        }
    }
}

namespace Plugin.Geolocator.Abstractions
{
    public class Position
    {
        public Position(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; }

        public double Longitude { get; }
    }
}
