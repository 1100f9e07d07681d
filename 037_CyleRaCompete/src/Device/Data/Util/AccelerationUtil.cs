/*
 * Computes the Euclidean length of an acceleration vector: components 3, 4 and 0 give 5.
 */
using System;
using CyleRa.Compete.Library;

namespace CyleRa.Compete.Device.Data.Util
{
    public static class AccelerationUtil
    {
        /******************************
         * Extension Methods
         *******************************/

        public static double GetMagnitude(this Acceleration a)
        {
            return Math.Sqrt(a.X * a.X + a.Y * a.Y + a.Z * a.Z);
        }
    }
}
