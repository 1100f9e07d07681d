/*
 * Two-dimensional array wrapper whose generic enumeration yields row-major MatrixEntry items,
 * skipping entries equal to default(T) for a sparse view. The double subclass overrides that test
 * so every cell, zeros included, is listed.
 */
using System.Collections;
using System.Collections.Generic;

namespace CyleRa.Compete.Library
{
   public class Matrix<T> : IEnumerable<MatrixEntry<T>>
   {
      #region Properties

      public T[,] Data { get; }

      /// <summary>
      /// Row count; M is the column count.
      /// </summary>
      public int N => Data?.GetLength( 0 ) ?? 0;

      public int M => Data?.GetLength( 1 ) ?? 0;

      #endregion

      #region Constructors

      public Matrix( int rows, int columns )
      {
         Data = new T[rows, columns];
      }

      #endregion

      #region IEnumerable Implementation

      /// <summary>
      /// Raw array access; out-of-range indices throw from the array itself.
      /// </summary>
      public T this[int i, int j] {
         get => Data[i, j];
         set => Data[i, j] = value;
      }

      /// <summary>
      /// Checks bounds explicitly through ContainsIndexPair before reading.
      /// </summary>
      public T GetValueAtIndex( IndexPair indexPair )
      {
         if (this.ContainsIndexPair( indexPair ) == false) {
            throw new System.IndexOutOfRangeException();
         }

         return this[indexPair.I, indexPair.J];
      }

      public IEnumerator<MatrixEntry<T>> GetEnumerator()
      {
         for( int row = 0; row < N; row++ ) {
            for( int col = 0; col < M; col++ ) {
               T value = this[row, col];

               // Cells holding default(T), such as 0 or null, are left out unless a subclass
               // overrides this test.
               if (IsValueEqualToDefault( value ) == false) {
                  MatrixEntry<T> entry = new MatrixEntry<T>
                  {
                     Index = new IndexPair( row, col ),
                     Value = value
                  };

                  yield return entry;
               }
            }
         }

         yield break;
      }

      /// <summary>
      /// Unlike the generic enumerator, this yields the raw T values from Data, not MatrixEntry
      /// objects.
      /// </summary>
      IEnumerator IEnumerable.GetEnumerator()
      {
         return Data?.GetEnumerator();
      }

      #endregion

      #region Protected Methods

      protected virtual bool IsValueEqualToDefault( T value )
      {
         return EqualityComparer<T>.Default.Equals( value, default );
      }

      #endregion
   }

   public class Matrix : Matrix<double>
   {
      #region Constructors

      public Matrix( int rows, int columns ) : base( rows, columns )
      {
      }

      #endregion

      #region Matrix<double> Implementation

      /// <summary>
      /// Returning false means no cell counts as empty, so enumeration lists every element.
      /// </summary>
      protected override bool IsValueEqualToDefault( double value )
      {
         return false;
      }

      #endregion
   }
}
