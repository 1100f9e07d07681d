/*
 * Samples device motion from three Android sensors (linear acceleration, gyroscope and rotation
 * vector) and publishes snapshots on a timer. Sensor events only overwrite the latest
 * Acceleration, Rotation and Attitude values. Separately, a repeating System.Timers.Timer fires
 * every UpdateInterval seconds, copies those values into a MovementData, runs it through
 * DataTransformers and hands it to the Listener and the MovementUpdated event. The publishing rate
 * is therefore set by UpdateInterval, not by the sensors, and consecutive snapshots repeat values
 * when no event came in between. Start registers the sensors and starts the timer; stop reverses
 * both.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using Android.Hardware;
using CyleRa.Compete.Device.Data.Models;
using CyleRa.Compete.Device.Services.DataTypes;
using CyleRa.Compete.Device.Services.Interfaces;
using CyleRa.Compete.Device.Services.Managers;
using CyleRa.Compete.Droid.Library;
using CyleRa.Compete.Library;
using Plugin.CurrentActivity;

namespace CyleRa.Compete.Droid.Services.DeviceServices
{
    public class DroidDeviceMovementManager : BaseDeviceServiceManager, IDeviceMovementManager, IDisposable
    {
        #region Public Fields

        /// <summary>
        /// These three hold the latest reading from each sensor. Sensor callbacks write them, and
        /// the timer reads them on a thread-pool thread.
        /// </summary>
        public Attitude Attitude;
        public Acceleration Acceleration;
        public Rotation Rotation;

        #endregion

        #region Private Instance Variables

        /// <summary>
        /// Scratch buffers reused for every rotation-vector event. With 16 entries
        /// GetRotationMatrixFromVector fills a 4x4 matrix, the orientation array takes three
        /// angles, and the quaternion takes w, x, y, z.
        /// </summary>
        private float[] rotationMatrix = new float[16];
        private float[] orientationValues = new float[3];
        private float[] quarternionValues = new float[4];
        
        #endregion
        
        #region Protected Properties

        protected SensorListener SensorListener { get; }
        protected SensorManager SensorManager { get; }
        protected Sensor AccelerometerSensor { get; }
        protected Sensor GyroscopeSensor { get; }
        protected Sensor AttitudeSensor { get; }
        protected Timer DataUpdateTimer { get; set; }

        #endregion
        
        #region Constructors

        public DroidDeviceMovementManager()
        {
            this.SensorListener = new SensorListener
            {
                SensorChanged = this.OnSensorChanged
            };
            // Any of these can be null on a device that lacks the sensor.
            this.SensorManager = CrossCurrentActivity.Current.AppContext?.GetSystemService(Android.Content.Context.SensorService) as SensorManager;
            this.AccelerometerSensor = this.SensorManager?.GetDefaultSensor(SensorType.LinearAcceleration);
            this.GyroscopeSensor = this.SensorManager?.GetDefaultSensor(SensorType.Gyroscope);
            this.AttitudeSensor = this.SensorManager?.GetDefaultSensor(SensorType.RotationVector);
            // Created disabled, so it runs only between start and stop. AutoReset makes it fire
            // repeatedly instead of once.
            this.DataUpdateTimer = new Timer
            {
                Enabled = false,
                AutoReset = true
            };
            this.DataUpdateTimer.Elapsed += OnDataUpdateTimerElapsed;
        }

        #endregion
        
        #region Destructor

        public void Dispose()
        {
            StopUpdatingMovement();
            this.DataUpdateTimer.Elapsed -= OnDataUpdateTimerElapsed;
        }

        #endregion

        #region BaseDeviceServiceManager
        /// <summary>
        /// All three sensors are required, so a device missing any one of them reports unavailable.
        /// </summary>
        public override bool IsAvailable => this.AccelerometerSensor != null && this.GyroscopeSensor != null && this.AttitudeSensor != null;
        public override AuthorizationType PreferredAuthorization => AuthorizationType.Always;
        /// <summary>
        /// Motion sensors need no runtime permission, so the status is fixed at Authorized and the
        /// request method below does nothing.
        /// </summary>
        public override AuthorizationStatus AuthorizationStatus => AuthorizationStatus.Authorized;
        protected override void RequestServiceAuthorization(AuthorizationType authorizationType) { }

        #endregion
        
        #region IDeviceMovementManager

        /// <summary>
        /// In seconds, and converted to milliseconds only when the timer starts. It must be above
        /// zero, since System.Timers.Timer throws on a zero or negative interval. Changes while
        /// running wait for the next start.
        /// </summary>
        public double UpdateInterval { get; set; }
        public IList<IDeviceDataTransformer<MovementData>> DataTransformers { get; set; }
        public IDeviceMovementListener Listener { get; set; }

        public event EventHandler<MovementData> MovementUpdated;
        public event EventHandler<Exception> MovementUpdateFailed;

        #region IDeviceMovementManager

        public bool IsUpdatingMovement { get; protected set; }
        
        public void StartUpdatingMovement()
        {
            if (!this.IsUpdatingMovement)
            {
                // All three sensors share one listener, and OnSensorChanged tells them apart by
                // sensor type.
                this.SensorManager?.RegisterListener(this.SensorListener, this.AccelerometerSensor, SensorDelay.Game);
                this.SensorManager?.RegisterListener(this.SensorListener, this.GyroscopeSensor, SensorDelay.Game);
                this.SensorManager?.RegisterListener(this.SensorListener, this.AttitudeSensor, SensorDelay.Game);
                // The timer may fire before any sensor event arrives. Its first snapshot then
                // carries the fields' initial values.
                StartDataUpdateTimer();
                this.IsUpdatingMovement = true;
            }
        }

        public void StopUpdatingMovement()
        {
            if (this.IsUpdatingMovement)
            {
                StopDataUpdateTimer();
                this.SensorManager?.UnregisterListener(this.SensorListener, this.AccelerometerSensor);
                this.SensorManager?.UnregisterListener(this.SensorListener, this.GyroscopeSensor);
                this.SensorManager?.UnregisterListener(this.SensorListener, this.AttitudeSensor);
                this.IsUpdatingMovement = false;
            }
        }

        #endregion
        #endregion

        #region Event Handlers
        
        protected void OnSensorChanged(SensorEvent e)
        {
            // Events from any other sensor type are ignored.
            if (e.Sensor.Type == SensorType.LinearAcceleration)
            {
                this.ProcessAccelerationSensorValues(e.Values);
                return;
            }
            if (e.Sensor.Type == SensorType.Gyroscope)
            {
                this.ProcessGyroscopeSensorValues(e.Values);
                return;
            }
            if (e.Sensor.Type == SensorType.RotationVector)
            {
                this.ProcessAttitudeSensorValues(e.Values);
                return;
            }
        }
        
        #endregion
        
        #region Utility Functions

        protected void ProcessAccelerationSensorValues(IList<float> values)
        {
            // A null reading, or one without exactly three axes, is skipped and leaves the
            // previous acceleration in place.
            if (values?.Count != 3)
            {
                return;
            }
                
            this.Acceleration.X = (double)values[0];
            this.Acceleration.Y = (double)values[1];
            this.Acceleration.Z = (double)values[2];
        }
        
        protected void ProcessGyroscopeSensorValues(IList<float> values)
        {
            // Same three-axis guard as for acceleration. Rotation rates are copied in the sensor's
            // axis order.
            if (values?.Count != 3)
            {
                return;
            }
                
            this.Rotation.X = (double)values[0];
            this.Rotation.Y = (double)values[1];
            this.Rotation.Z = (double)values[2];
        }
        
        protected void ProcessAttitudeSensorValues(IList<float> values)
        {
            // A null list is replaced by five zeros, the longest rotation-vector layout, so the
            // conversions below still run.
            var arrayValues = values?.ToArray() ?? new float[5];
            SensorManager.GetRotationMatrixFromVector(rotationMatrix, arrayValues);
            // Needs the matrix filled by the call above. The angles come out in radians in the
            // order azimuth, pitch, roll and are stored as yaw, pitch, roll.
            SensorManager.GetOrientation(rotationMatrix, orientationValues);
            // Built from the raw vector, not the matrix. The output order is w, x, y, z, matching
            // the assignments below.
            SensorManager.GetQuaternionFromVector(quarternionValues, arrayValues);

            this.Attitude.Yaw = orientationValues[0];
            this.Attitude.Pitch = orientationValues[1];
            this.Attitude.Roll = orientationValues[2];
            this.Attitude.QuaternionW = quarternionValues[0];
            this.Attitude.QuaternionX = quarternionValues[1];
            this.Attitude.QuaternionY = quarternionValues[2];
            this.Attitude.QuaternionZ = quarternionValues[3];
        }
        
        protected void StartDataUpdateTimer()
        {
            // Seconds to milliseconds: for example, an UpdateInterval of 0.5 gives a 500 ms timer
            // interval.
            this.DataUpdateTimer.Interval = this.UpdateInterval * 1000;
            this.DataUpdateTimer.Start();
        }

        protected void StopDataUpdateTimer()
        {
            this.DataUpdateTimer.Stop();
        }

        /// <summary>
        /// Runs on a thread-pool thread, so the Listener and event subscribers are called off the
        /// UI thread.
        /// </summary>
        protected void OnDataUpdateTimerElapsed(object sender, EventArgs e)
        {
            var movementData = new MovementData
            {
                Acceleration = this.Acceleration,
                Attitude = this.Attitude,
                Rotation = this.Rotation
            };
            // Transformers can replace or alter the snapshot through the ref parameter before
            // anyone receives it.
            ApplyDataTransforms(this.DataTransformers, ref movementData);
            
            this.Listener?.MovementUpdated(this, movementData);
            this.MovementUpdated?.Invoke(this, movementData);
        }

        #endregion
    }
}
