/*
 * Position and size of one page, plus the total item count; offset and limit may be unset.
 */
namespace CyleRa.Business.Common.Pagination
{
    public class Pagination
    {
        public int? Offset { get; set; }
        public int? Limit { get; set; }
        public int Total { get; set; }
    }
}
