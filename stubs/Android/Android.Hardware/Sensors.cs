// Stand-in for Mono.Android's motion and pressure sensors (Android.Hardware) that Compete's device
// managers (038) use. The host has no sensors: Context.SensorService names no service, so the
// managers find none and report themselves unavailable. Only the members the project's files call.
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Content
{
    public abstract partial class Context
    {
        public const string SensorService = "sensor";
    }
}

namespace Android.Hardware
{
    public enum SensorType
    {
        Accelerometer = 1,
        Gyroscope = 4,
        Pressure = 6,
        LinearAcceleration = 10,
        RotationVector = 11,
    }

    public enum SensorDelay
    {
        Fastest = 0,
        Game = 1,
        Ui = 2,
        Normal = 3,
    }

    public enum SensorStatus
    {
        Unreliable = 0,
        AccuracyLow = 1,
        AccuracyMedium = 2,
        AccuracyHigh = 3,
    }

    public class Sensor : Java.Lang.Object
    {
        public Sensor (SensorType type)
        {
            Type = type;
        }

        public SensorType Type { get; }
    }

    /// <summary>A reading: the sensor it came from and its values.</summary>
    public class SensorEvent : Java.Lang.Object
    {
        public Sensor Sensor { get; set; }

        public IList<float> Values { get; set; }
    }

    public interface ISensorEventListener : IJavaObject
    {
        void OnAccuracyChanged (Sensor sensor, SensorStatus accuracy);

        void OnSensorChanged (SensorEvent e);
    }

    /// <summary>The device's sensors: those it holds, and the listeners each one reports to.</summary>
    public class SensorManager : Java.Lang.Object
    {
        readonly Dictionary<SensorType, Sensor> sensors = new Dictionary<SensorType, Sensor> ();
        readonly List<(ISensorEventListener, Sensor)> listeners = new List<(ISensorEventListener, Sensor)> ();

        public virtual Sensor GetDefaultSensor (SensorType type)
        {
            Sensor sensor;
            sensors.TryGetValue (type, out sensor);
            return sensor;
        }

        public virtual bool RegisterListener (ISensorEventListener listener, Sensor sensor, SensorDelay rateUs)
        {
            if (sensor == null || listener == null)
                return false;
            listeners.Add ((listener, sensor));
            return true;
        }

        public virtual void UnregisterListener (ISensorEventListener listener, Sensor sensor)
        {
            listeners.RemoveAll (l => l.Item1 == listener && l.Item2 == sensor);
        }

        /// <summary>The rotation matrix (3x3 or 4x4, row-major) of a rotation vector (x, y, z[, w]).</summary>
        public static void GetRotationMatrixFromVector (float[] r, float[] rotationVector)
        {
            float q1 = rotationVector [0], q2 = rotationVector [1], q3 = rotationVector [2], q0;
            if (rotationVector.Length >= 4) {
                q0 = rotationVector [3];
            } else {
                q0 = 1 - q1 * q1 - q2 * q2 - q3 * q3;
                q0 = q0 > 0 ? (float) System.Math.Sqrt (q0) : 0;
            }
            float sq1 = 2 * q1 * q1, sq2 = 2 * q2 * q2, sq3 = 2 * q3 * q3;
            float q1q2 = 2 * q1 * q2, q3q0 = 2 * q3 * q0, q1q3 = 2 * q1 * q3;
            float q2q0 = 2 * q2 * q0, q2q3 = 2 * q2 * q3, q1q0 = 2 * q1 * q0;
            float[] m = { 1 - sq2 - sq3, q1q2 - q3q0, q1q3 + q2q0, q1q2 + q3q0, 1 - sq1 - sq3, q2q3 - q1q0, q1q3 - q2q0, q2q3 + q1q0, 1 - sq1 - sq2 };
            if (r.Length == 9) {
                System.Array.Copy (m, r, 9);
            } else if (r.Length == 16) {
                for (int row = 0; row < 3; row++)
                    for (int col = 0; col < 4; col++)
                        r [row * 4 + col] = col < 3 ? m [row * 3 + col] : 0;
                r [12] = r [13] = r [14] = 0;
                r [15] = 1;
            }
        }

        /// <summary>Azimuth, pitch and roll (radians) of a rotation matrix (3x3 or 4x4).</summary>
        public static float[] GetOrientation (float[] r, float[] values)
        {
            if (r.Length == 9) {
                values [0] = (float) System.Math.Atan2 (r [1], r [4]);
                values [1] = (float) System.Math.Asin (-r [7]);
                values [2] = (float) System.Math.Atan2 (-r [6], r [8]);
            } else {
                values [0] = (float) System.Math.Atan2 (r [1], r [5]);
                values [1] = (float) System.Math.Asin (-r [9]);
                values [2] = (float) System.Math.Atan2 (-r [8], r [10]);
            }
            return values;
        }

        /// <summary>The normalized quaternion (w, x, y, z) of a rotation vector (x, y, z[, w]).</summary>
        public static void GetQuaternionFromVector (float[] q, float[] rv)
        {
            if (rv.Length >= 4) {
                q [0] = rv [3];
            } else {
                q [0] = 1 - rv [0] * rv [0] - rv [1] * rv [1] - rv [2] * rv [2];
                q [0] = q [0] > 0 ? (float) System.Math.Sqrt (q [0]) : 0;
            }
            q [1] = rv [0];
            q [2] = rv [1];
            q [3] = rv [2];
        }
    }
}
