namespace CyleRa.Compete.Library
{
   /// <summary>
   ///    Abstract provider for an abstraction layer on querying arbitrary objects
   /// </summary>
   /// <typeparam name="TResult"></typeparam>
   public abstract class BasicSearchService<TResult> : GenericSearchService<string, TResult> where TResult : class
   {
      /// <summary>
      /// Trims before measuring, so "  ab  " counts as 2 characters and fails the default minimum
      /// of 3.
      /// </summary>
      public override bool IsValidQuery( string query )
      {
         query = query?.Trim() ?? string.Empty;
         return !string.IsNullOrWhiteSpace( query ) &&
                (query.Length >= MinimumQueryLength);
      }

      /// <summary>
      /// Counted in characters after trimming. At 0 or below, any non-blank query is valid.
      /// </summary>
      public int MinimumQueryLength { get; set; } = 3;
   }
}
