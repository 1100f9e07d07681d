/*
 * Holds Euler angles (roll, pitch, yaw) and quaternion components side by side; nothing here keeps
 * the two forms consistent.
 */
namespace CyleRa.Compete.Library
{
   public struct Attitude
   {
      public double Roll { get; set; }

      public double Pitch { get; set; }

      public double Yaw { get; set; }

      public double QuaternionX { get; set; }

      public double QuaternionY { get; set; }

      public double QuaternionZ { get; set; }

      public double QuaternionW { get; set; }
   }
}
