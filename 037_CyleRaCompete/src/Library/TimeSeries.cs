/*
 * Ordered collection of equal-length Vector samples with two-index access (sample, component),
 * deep copying and console output. Dimensions is fixed at construction and Add enforces it, so
 * every stored sample shares one length. Vectors are stored by reference, so writing through the
 * indexer or to a Vector obtained from it changes the caller's object too.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace CyleRa.Compete.Library
{
   public class TimeSeries : ICollection<Vector>
   {
      public int Id { get; set; }

      public string Label { get; set; }

      /// <summary>
      /// Holds every sample, each of length Dimensions.
      /// </summary>
      protected IList<Vector> Samples { get; set; }

      public int Dimensions { get; protected set; }

      public TimeSeries( int dimensions )
      {
         if (dimensions < 1) {
            throw new ArgumentException( "`dimensions` must be one or greater" );
         }

         Samples = new List<Vector>();
         Dimensions = dimensions;
      }

      /// <summary>
      /// Enumerates samples up to three times (Any, TryGetDimensions, ToList), so a one-shot
      /// sequence needs materializing first. The list gets the caller's Vector objects, not copies.
      /// </summary>
      public TimeSeries( IEnumerable<Vector> samples )
      {
         if ((samples == null) || (samples.Any() == false)) {
            throw new ArgumentException( "`samples` cannot be null or empty" );
         }

         if (TryGetDimensions( samples, out int dimensions ) == false) {
            throw new ArgumentException( "dimensions in `samples` is inconsistent" );
         }

         Samples = samples.ToList();
         Dimensions = dimensions;
      }

      /// <summary>
      /// Deep copy: each Vector is copied, and Id and Label are carried over.
      /// </summary>
      public TimeSeries Copy()
      {
         TimeSeries copy = new TimeSeries( Dimensions ) { Id = Id, Label = Label };

         if (Samples != null) {
            foreach( Vector sample in Samples ) {
               copy.Add( sample.Copy() );
            }
         }

         return copy;
      }

      #region Methods

      public Vector this[int i] {
         get => Samples[i];
      }

      /// <summary>
      /// i selects the sample and j the component; the setter writes into the stored Vector in
      /// place.
      /// </summary>
      public double this[int i, int j] {
         get => Samples[i][j];
         set {
            Vector sample = Samples[i];
            sample[j] = value;
         }
      }

      /// <summary>
      /// Prints one line per sample with each component 10 characters wide and 4 decimals.
      /// </summary>
      public void Describe( string label )
      {
         Console.WriteLine( $"TimeSeries.Describe(`{label}`) = {{" );

         int timeSteps = Count;
         int dimensions = Dimensions;

         for( int i = 0; i < timeSteps; i++ ) {
            Console.Write( "    " );
            for( int j = 0; j < dimensions; j++ ) {
               Console.Write( "{0,10:0.0000}", this[i, j] );
            }
            Console.WriteLine();
         }

         Console.WriteLine( "}" );
      }

      /// <summary>
      /// Uses -1 as "not yet set"; the first sample fixes the length, any mismatch resets to -1,
      /// and zero-length samples also fail the final check.
      /// </summary>
      private bool TryGetDimensions( IEnumerable<Vector> samples, out int dimensions )
      {
         dimensions = -1;
         foreach( var sample in samples ?? new Vector[0] ) {
            if (dimensions == -1) {
               dimensions = sample.Dimensions;
            }

            if (dimensions != sample.Dimensions) {
               dimensions = -1;
               break;
            }
         }

         return dimensions >= 1;
      }

      #endregion

      #region ICollection Implementation

      public int Count => Samples?.Count ?? 0;

      public bool IsReadOnly => Samples?.IsReadOnly ?? false;

      /// <summary>
      /// Checks the length before adding, so a mismatched sample is never stored.
      /// </summary>
      public void Add( Vector sample )
      {
         if (sample.Dimensions != Dimensions) {
            throw new ArgumentException( $"dimensions of `{nameof( sample )}` ({sample.Dimensions}) is inconsistent with the dimensions of this time series ({Dimensions})" );
         }

         Samples?.Add( sample );
      }

      /// <summary>
      /// Vector does not override Equals, so Remove and Contains match by reference, not by values.
      /// </summary>
      public bool Remove( Vector sample )
      {
         return Samples?.Remove( sample ) ?? false;
      }

      public void Clear()
      {
         Samples?.Clear();
      }

      public bool Contains( Vector sample )
      {
         return Samples?.Contains( sample ) ?? false;
      }

      public void CopyTo( Vector[] array, int arrayIndex )
      {
         Samples?.CopyTo( array, arrayIndex );
      }

      #endregion

      #region IEnumerable Implementation

      public IEnumerator<Vector> GetEnumerator()
      {
         return Samples?.GetEnumerator();
      }

      IEnumerator IEnumerable.GetEnumerator()
      {
         return Samples?.GetEnumerator();
      }

      #endregion
   }
}
