/*
 * Plain mutable container for X, Y and Z rotation components.
 */
namespace CyleRa.Compete.Library
{
   public struct Rotation
   {
      public double X { get; set; }

      public double Y { get; set; }

      public double Z { get; set; }
   }
}
