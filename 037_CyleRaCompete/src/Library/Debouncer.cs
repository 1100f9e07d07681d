/*
 * Debounces a noisy boolean with an integrating counter: true samples push the counter up, false
 * samples pull it down, and Output changes only when the counter reaches zero or the configured
 * maximum, giving hysteresis in between.
 */
using System;
using CyleRa.Compete.Util;

namespace CyleRa.Compete.Library
{
   /// <summary>
   ///    Ref: https://www.my-plc.com/plc-libraries/delta-plc/signal-debouncing-in-plcs
   /// </summary>
   public class Debouncer
   {
      /// <summary>
      /// Counter kept within integratorMin..integratorMax; unsigned, so subtraction must avoid
      /// going below zero.
      /// </summary>
      private uint integrator;

      /// <summary>
      /// Never changed from zero by any method in this class.
      /// </summary>
      private uint integratorMin;

      /// <summary>
      /// Stays 0 until Configure is called; in that state the lower-bound branch always wins and
      /// Output stays false.
      /// </summary>
      private uint integratorMax;

      public Debouncer()
      {
         integrator = 0;
         integratorMin = 0;
         integratorMax = 0;
         Output = false;
      }

      public bool Output { get; private set; }

      /// <summary>
      ///    Process the given input sample
      /// </summary>
      public void Read( bool input, float weight = 0.0f )
      {
         // Weight scales the step: 0 gives a step of 1, 0.5 gives round(2) + 1 = 3, 1 gives 5.
         weight = ValueRangeUtil.ConstrainToRange( weight, 0, 1 );

         // 0 = Minimum weight, 1 = Maximum weight
         uint offset = (uint) Math.Round( weight * 4 );
         uint delta = 1 + offset;

         if (input == false) {
            // Taking the max first keeps the unsigned subtraction from wrapping: counter 2 with
            // step 3 gives max(2, 3) - 3 = 0.
            integrator = Math.Max( integrator, integratorMin + delta ) - delta;
         }
         else {
            integrator = Math.Min( integrator + delta, integratorMax );
         }

         // Between the bounds Output keeps its last value, so a few contrary samples do not flip
         // it.
         if (integrator <= integratorMin) {
            integrator = integratorMin;
            Output = false;
         }
         else if (integrator >= integratorMax) {
            integrator = integratorMax;
            Output = true;
         }
      }

      /// <summary>
      /// Clears the counter and output but keeps the configured maximum.
      /// </summary>
      public void Reset()
      {
         integrator = 0;
         Output = false;
      }

      /// <summary>
      /// Number of consecutive plain (weight 0) true samples needed to switch Output on.
      /// </summary>
      public void Configure( uint stableCount )
      {
         integratorMax = stableCount;
      }

      public void Configure( uint samplingRateHertz, double debounceTimeSeconds )
      {
         // Converts a debounce time to a sample count, truncated; e.g. 100 Hz and 0.5 s give 50.
         integratorMax = (uint)(samplingRateHertz * debounceTimeSeconds);
      }
   }
}
