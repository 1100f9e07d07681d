using System;
using Android.Hardware;

namespace CyleRa.Compete.Droid.Library
{
    /// <summary>
    /// Hands each sensor reading and accuracy change to the actions its owner sets.
    /// </summary>
    public class SensorListener : Java.Lang.Object, ISensorEventListener
    {
        public Action<SensorEvent> SensorChanged { get; set; }

        public Action<Sensor, SensorStatus> AccuracyChanged { get; set; }

        public void OnSensorChanged(SensorEvent e)
        {
            SensorChanged?.Invoke(e);
        }

        public void OnAccuracyChanged(Sensor sensor, SensorStatus accuracy)
        {
            AccuracyChanged?.Invoke(sensor, accuracy);
        }
    }
}
