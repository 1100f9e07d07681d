/*
 * Runs a handler once and then refuses to run it again until Reset, unless AutoReset re-arms it
 * after each run; firing also needs Enabled and a cooldown that has passed.
 */
using System;

namespace CyleRa.Compete.Library
{
   public class Trigger
   {
      #region Properties

      public bool AutoReset { get; set; }

      /// <summary>
      /// Seconds that must pass after the last firing, measured with UTC time.
      /// </summary>
      public double CooldownPeriod { get; set; }

      public bool Enabled { get; set; } = true;

      public bool IsFired { get; protected set; }

      protected Action Handler { get; }

      protected DateTime? LastFired { get; set; }

      #endregion

      #region Constructors

      public Trigger( Action handler )
      {
         Handler = handler;
      }

      #endregion

      #region Methods

      /// <summary>
      /// IsFired is set before the handler runs, so a TryFire from inside the handler does nothing.
      /// If the handler throws, the AutoReset step is skipped and the trigger stays fired.
      /// </summary>
      public void TryFire()
      {
         if (CanFire()) {
            IsFired = true;
            LastFired = DateTime.UtcNow;

            Handler?.Invoke();

            if (AutoReset) {
               Reset();
            }
         }
      }

      public void Reset()
      {
         IsFired = false;
      }

      protected bool CanFire()
      {
         if (Enabled && (IsFired == false)) {
            // A trigger that has never fired compares against DateTime.MinValue, so the first
            // firing passes the cooldown; the comparison is strict.
            if( DateTime.UtcNow > (LastFired ?? DateTime.MinValue).AddSeconds( CooldownPeriod ) ) {
               return true;
            }
         }

         return false;
      }

      #endregion
   }
}
