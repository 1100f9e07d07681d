using System;

namespace CyleRa.CoursePlay.Service
{
    public class ExceptionEventArgs : EventArgs
    {
        public readonly Exception Exception;

        public ExceptionEventArgs(Exception exception)
        {
            Exception = exception;
        }
    }

    /// <summary>
    /// The device's position source (the platform's fused location provider).
    /// </summary>
    public interface ICoordinatesLocationManager
    {
        event EventHandler OnLocationChangeEvent;
        event EventHandler<ExceptionEventArgs> OnLocationErrorEvent;

        GeoCoordinate LastKnownLocation { get; }
        DateTime LastKnownLocationTimestamp { get; }

        void StartLocationTracking();
        void StopLocationTracking();
    }

    public interface ILocationCoordinatesListener
    {
        /// <summary>
        /// successiveFailCount counts the failures since the last good position.
        /// </summary>
        void OnLocationCoordinates(GeoCoordinate latLng, int successiveFailCount);
    }

    /// <summary>
    /// Tracks the position while a listener wants it and hands each new position on.
    /// </summary>
    public class CoordinatesLocationService
    {
        private readonly ICoordinatesLocationManager locationManager;
        private ILocationCoordinatesListener listener;
        private int successiveFailCount;

        public CoordinatesLocationService(ICoordinatesLocationManager locationManager)
        {
            this.locationManager = locationManager ?? throw new ArgumentNullException(nameof(locationManager));
        }

        /// <summary>
        /// Setting a listener starts tracking; null stops it.
        /// </summary>
        public ILocationCoordinatesListener CoordinatesListener
        {
            get => listener;
            set
            {
                if (listener == null && value != null)
                {
                    locationManager.OnLocationChangeEvent += OnLocationChange;
                    locationManager.OnLocationErrorEvent += OnLocationError;
                    locationManager.StartLocationTracking();
                }
                else if (listener != null && value == null)
                {
                    locationManager.StopLocationTracking();
                    locationManager.OnLocationChangeEvent -= OnLocationChange;
                    locationManager.OnLocationErrorEvent -= OnLocationError;
                }
                listener = value;
            }
        }

        /// <summary>
        /// The last position, or null before the first one.
        /// </summary>
        public GeoCoordinate LastKnownLocation =>
            locationManager.LastKnownLocationTimestamp == default ? null : locationManager.LastKnownLocation;

        private void OnLocationChange(object sender, EventArgs e)
        {
            successiveFailCount = 0;
            listener?.OnLocationCoordinates(locationManager.LastKnownLocation, successiveFailCount);
        }

        private void OnLocationError(object sender, ExceptionEventArgs e)
        {
            successiveFailCount++;
            listener?.OnLocationCoordinates(LastKnownLocation, successiveFailCount);
        }
    }
}
