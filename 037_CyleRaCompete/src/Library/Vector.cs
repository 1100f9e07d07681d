/*
 * N-dimensional vector over a double array, with I, J, K shortcuts and a 2D builder from two
 * points.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace CyleRa.Compete.Library
{
   /// <summary>
   ///    Generic representation of an N-dimenstion vector
   /// </summary>
   public class Vector : IEnumerable<double>
   {
      /// <summary>
      /// Holds the array passed in; an array given straight to the params constructor is used as
      /// is, so outside changes show through.
      /// </summary>
      public double[] Data { get; }

      /// <summary>
      /// A null array gives zero dimensions.
      /// </summary>
      public int Dimensions => Data?.Length ?? 0;

      /// <summary>
      /// I, J and K read components 0, 1 and 2 and throw if the vector is shorter.
      /// </summary>
      public double I => this[0];

      public double J => this[1];

      public double K => this[2];

      public Vector( params double[] values )
      {
         Data = values;
      }

      /// <summary>
      /// Makes a new array, so changes to the copy leave this vector alone.
      /// </summary>
      public Vector Copy()
      {
         double[] points = new double[Dimensions];
         Data?.CopyTo( points, 0 );

         return new Vector( points );
      }

      public double this[int i] {
         get => Data[i];
         set => Data[i] = value;
      }

      public IEnumerator<double> GetEnumerator()
      {
         return ((IEnumerable<double>) Data)?.GetEnumerator();
      }

      IEnumerator IEnumerable.GetEnumerator()
      {
         return Data?.GetEnumerator();
      }

      public static class Builder
      {
         /// <summary>
         /// Vector from p0 to p1, i.e. p1 minus p0.
         /// </summary>
         public static Vector Create2D( Point2D p0, Point2D p1 )
         {
            return new Vector( p1.X - p0.X, p1.Y - p0.Y );
         }
      }
   }
}
