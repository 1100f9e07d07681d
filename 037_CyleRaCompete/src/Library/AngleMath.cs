/*
 * Extension methods for angles in degrees; each rotation adds an offset and then wraps the sum
 * into [0, 360) through DegreesNormalize.
 */
namespace CyleRa.Compete.Library
{
   public static class AngleMath
   {
      public static double DegreesRotateBy( this double angle, double degrees )
      {
         return (angle + degrees).DegreesNormalize();
      }

      public static double DegreesRotateRight( this double angle )
      {
         return angle.DegreesRotateBy( 90 );
      }

      public static double DegreesRotateLeft( this double angle )
      {
         return angle.DegreesRotateBy( -90 );
      }

      public static double DegreesInvert( this double angle )
      {
         return angle.DegreesRotateBy( 180 );
      }

      /// <summary>
      /// Adding 360 before the modulo brings inputs from -360 up into range, e.g. 350 + 20 = 370
      /// gives 730 % 360 = 10; below -360 the C# remainder stays negative (-450 gives -90).
      /// </summary>
      public static double DegreesNormalize( this double angle )
      {
         return (angle + 360) % 360;
      }
   }
}
