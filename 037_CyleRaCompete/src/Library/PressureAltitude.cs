using System;

namespace CyleRa.Compete.Library
{
   public static class PressureAltitude
   {
      /// <summary>
      ///    Calculates the pressure altitude given atmospheric pressures!
      /// </summary>
      /// <returns>The pressure altitude, in meters (Station - Sea Level)</returns>
      public static double GetPressureAltitude( double stationPressureMillibar, double sealevelPressureMillibar )
      {
         // Only the ratio matters, so any pressure unit works if both inputs share it. Equal
         // pressures give 0, and a lower station pressure gives a positive altitude.
         double u = stationPressureMillibar / sealevelPressureMillibar;
         double pressureAltitudeFeet = (1 - (Math.Pow( u, 0.19029495718363465 ))) * 145366.45;
         return Units.FeetToMeters( pressureAltitudeFeet );
      }
   }
}
