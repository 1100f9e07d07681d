/*
 * Bounds checking and row/column copying for Matrix<T>. Getters return new arrays, so changing
 * them leaves the matrix untouched; setters copy values in.
 */
namespace CyleRa.Compete.Library
{
   public static class MatrixExtensions
   {
      #region Methods

      /// <summary>
      /// Both indices must be non-negative and below N (rows) and M (columns).
      /// </summary>
      public static bool ContainsIndexPair<T>( this Matrix<T> matrix, IndexPair indexPair )
      {
         return (indexPair.I >= 0) &&
                (indexPair.J >= 0) &&
                (indexPair.I < matrix.N) &&
                (indexPair.J < matrix.M);
      }

      public static T[] GetRow<T>( this Matrix<T> matrix, int row )
      {
         int size = matrix.M;
         T[] vector = new T[size];

         for( int col = 0; col < size; col++ ) {
            vector[col] = matrix[row, col];
         }

         return vector;
      }

      /// <summary>
      /// Reads exactly M elements: a shorter rowVector throws IndexOutOfRangeException and extra
      /// elements are ignored.
      /// </summary>
      public static void SetRow<T>( this Matrix<T> matrix, int row, T[] rowVector )
      {
         int size = matrix.M;

         for( int col = 0; col < size; col++ ) {
            matrix[row, col] = rowVector[col];
         }
      }

      /// <summary>
      /// Walks all N rows at a fixed column.
      /// </summary>
      public static T[] GetCol<T>( this Matrix<T> matrix, int col )
      {
         int size = matrix.N;
         T[] vector = new T[size];

         for( int row = 0; row < size; row++ ) {
            vector[row] = matrix[row, col];
         }

         return vector;
      }

      /// <summary>
      /// Reads exactly N elements from colVector, with the same length rule as SetRow.
      /// </summary>
      public static void SetCol<T>( this Matrix<T> matrix, int col, T[] colVector )
      {
         int size = matrix.N;

         for( int row = 0; row < size; row++ ) {
            matrix[row, col] = colVector[row];
         }
      }

      #endregion
   }
}
