using System.Collections.Generic;

namespace CyleRa.Compete.Library
{
   /// <summary>
   ///    Concrete provider of search services that return a collection of objects matching the search criteria
   /// </summary>
   /// <typeparam name="TObject"></typeparam>
   public class CollectionSearchService<TObject> : BasicSearchService<IList<TObject>>
   {
      /// <summary>
      /// A null list counts as zero items, so null or empty results are never cached.
      /// </summary>
      protected override int GetItemCount( IList<TObject> result )
      {
         return result?.Count ?? 0;
      }
   }
}
