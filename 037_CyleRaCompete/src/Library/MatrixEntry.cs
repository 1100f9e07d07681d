/*
 * Pairs a matrix position with its value; produced by enumerating Matrix<T>.
 */
using System;

namespace CyleRa.Compete.Library
{
   public class MatrixEntry<T>
   {
      public IndexPair Index { get; set; }

      public T Value { get; set; }
   }
}
