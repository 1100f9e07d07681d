/*
 * Plain mutable container for X, Y and Z acceleration components.
 */
namespace CyleRa.Compete.Library
{
   public struct Acceleration
   {
      public double X { get; set; }

      public double Y { get; set; }

      public double Z { get; set; }
   }
}
