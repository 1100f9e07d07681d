/*
 * Deep-link query that carries an order id as a long, along with the source string passed to the
 * base.
 */
using CyleRa.Mobile.Util.UriQuery.Model;

namespace CyleRa.Business.DeepLinks.Models.Queries
{
    public class SmartPlayQuery : UriQuery
    {
        public long OrderId { get; set; }
        
        public SmartPlayQuery(string source, long orderId) : base(source)
        {
            this.OrderId = orderId;
        }
    }
}
