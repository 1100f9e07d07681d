/*
 * A BasicSearchService specialised for lists of customer profile summaries. It only supplies how
 * to count the items in a result.
 */
using System.Collections.Generic;
using CyleRa.Compete.Library;
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;

namespace CyleRa.Compete.Features.Friends.ViewModels
{
    public class FriendsSearchService : BasicSearchService<List<CustomerProfileSummary>>
    {
        protected override int GetItemCount(List<CustomerProfileSummary> result)
        {
            // A null result counts as zero items instead of throwing.
            return result?.Count ?? 0;
        }
    }
}
