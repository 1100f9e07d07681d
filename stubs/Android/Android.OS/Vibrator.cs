// Stands in for Android.OS.Vibrator and VibrationEffect: the device's vibrator. A plain stand-in:
// a vibration is taken and nothing moves.
namespace Android.OS
{
    public class VibrationEffect : Java.Lang.Object
    {
        public const int DefaultAmplitude = -1;

        public static VibrationEffect CreateOneShot (long milliseconds, int amplitude)
        {
            return new VibrationEffect ();
        }
    }

    public class Vibrator : Java.Lang.Object
    {
        public static Vibrator FromContext (Android.Content.Context context)
        {
            return new Vibrator ();
        }

        public virtual void Vibrate (VibrationEffect vibe)
        {
        }
    }
}
