/*
 * Tracks the device position through the fused location provider and exposes the latest fix as a
 * coordinate plus a timestamp, with events for changes and errors. A FusedLocationProviderCallback
 * receives location batches and availability changes. The manager copies the newest stored fix
 * into its own fields and then raises OnLocationChangeEvent. Unavailability is forwarded as
 * OnLocationErrorEvent carrying a LocationUnavailableException. Updates flow only between
 * StartLocationTracking and StopLocationTracking and are delivered on the main looper. Before the
 * first fix, LastKnownLocation is a default GeoCoordinate and the timestamp is default(DateTime).
 */
using System;
using Android.Content;
using Android.Runtime;
using CyleRa.CoursePlay.Service;
using Android.Gms.Location;
using Android.OS;
using System.Linq;

namespace CyleRa.CoursePlay.Droid
{
	public class CoordinatesLocationManager : ICoordinatesLocationManager
	{
		readonly FusedLocationProviderClient _locationProvider;
		readonly FusedLocationProviderCallback _locationCallback;
		
		DateTime _lastTimestamp;
		GeoCoordinate _lastLocation = new GeoCoordinate();

		public event EventHandler OnLocationChangeEvent;
		public event EventHandler<ExceptionEventArgs> OnLocationErrorEvent;

		public CoordinatesLocationManager(Context context) : this(new FusedLocationProviderClient(context.ApplicationContext)) { }

		protected CoordinatesLocationManager(FusedLocationProviderClient locationProvider)
		{
			_locationProvider = locationProvider;

			_locationCallback = new FusedLocationProviderCallback();
			_locationCallback.NewLocationEvent += OnNewLocation;
			// Re-raises the callback's error with this manager as sender, so subscribers never see
			// the internal callback object.
			_locationCallback.LocationExceptionErrorEvent += (sender, args) => OnLocationErrorEvent?.Invoke(this, args);
		}

		protected virtual void OnNewLocation(object sender, EventArgs args)
		{
			Android.Locations.Location location = _locationCallback.LastLocation;
			// Location.Time is milliseconds since the Unix epoch, so adding it to the 1970 base
			// gives the fix time; the resulting DateTime has unspecified Kind, not Utc.
			_lastTimestamp = new DateTime(1970, 1, 1).AddMilliseconds(location.Time);
			_lastLocation = new GeoCoordinate(location.Latitude, location.Longitude);
			OnLocationChangeEvent?.Invoke(this, EventArgs.Empty);
		}

		protected virtual LocationRequest GetLocationRequest()
		{
			// Asks for high-accuracy fixes about every 1000 ms, accepting them as often as every
			// 500 ms when other clients cause faster updates.
			return new LocationRequest()
				.SetPriority(LocationRequest.PriorityHighAccuracy)
				.SetInterval(1000)
				.SetFastestInterval(500);
		}

		public GeoCoordinate LastKnownLocation => _lastLocation;

		public DateTime LastKnownLocationTimestamp => _lastTimestamp;

		public void StartLocationTracking()
		{
			_locationProvider.RequestLocationUpdates(GetLocationRequest(), _locationCallback, Looper.MainLooper);
		}

		public void StopLocationTracking()
		{
			_locationProvider.RemoveLocationUpdates(_locationCallback);
		}
	}

	public class LocationUnavailableException : Exception
	{
		public LocationUnavailableException() { }
	}

	public class FusedLocationProviderCallback : LocationCallback
	{
		public EventHandler NewLocationEvent;
		public EventHandler<ExceptionEventArgs> LocationExceptionErrorEvent;

		public Android.Locations.Location LastLocation { get; set; }

		public override void OnLocationAvailability(LocationAvailability locationAvailability)
		{
			if(!locationAvailability.IsLocationAvailable)
			{
				LocationExceptionErrorEvent?.Invoke(this, new ExceptionEventArgs(new LocationUnavailableException()));
			}
		}

		public override void OnLocationResult(LocationResult result){
			// Empty batches are ignored, so LastLocation and the event only change when at least
			// one fix arrived; of several fixes only the first is kept.
			if (result.Locations.Any())
			{
				LastLocation = result.Locations.First();
				NewLocationEvent?.Invoke(this, EventArgs.Empty);
			}
		}
	}

}
