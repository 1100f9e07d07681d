/*
 * Helpers for reading a WeakReference target and acting on it only while it is still alive.
 */
using System;

namespace CyleRa.Compete.Library
{
   public static class WeakReferenceExtensions
   {
      /// <summary>
      /// Returns null once the target has been collected; a null weakReference throws from
      /// TryGetTarget.
      /// </summary>
      public static T GetTargetOrDefault<T>( this WeakReference<T> weakReference ) where T : class
      {
         if (weakReference.TryGetTarget( out T target )) {
            return target;
         }
         else {
            return default( T );
         }
      }

      public static void IfNotNull<T>( this WeakReference<T> weakReference, Action<T> handler ) where T : class
      {
         // The null-conditional call skips null references, and holding the target in a local
         // keeps it alive while the handler runs.
         T target = weakReference?.GetTargetOrDefault();
         if ((target != null) && (handler != null)) {
            handler( target );
         }
      }
   }
}
