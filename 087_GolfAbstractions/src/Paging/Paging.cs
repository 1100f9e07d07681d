/*
 * Page request that normalises its inputs: a missing or non-positive page becomes 1, and a missing
 * or non-positive page size becomes 10, so constructed values are always at least 1.
 */
using Newtonsoft.Json;

namespace Golf.Abstractions.Paging
{
    public readonly struct Paging
    {
        [JsonConstructor]
        public Paging(int? page, int? recordsPerPage)
        {
            // The null test is needed because a lifted comparison with null is false, so page < 1
            // alone would let null through to Value.
            if (page < 1 || page == null)
            {
                Page = 1;
            }
            else
            {
                Page = page.Value;
            }

            if (recordsPerPage < 1 || recordsPerPage == null)
            {
                RecordsPerPage = 10;
            }
            else
            {
                RecordsPerPage = recordsPerPage.Value;
            }
        }

        /// <summary>
        /// Offset to begin gathering records from.
        /// </summary>
        public int Offset { get => (Page - 1) * RecordsPerPage; }

        /// <summary>
        /// Offset is (Page - 1) × RecordsPerPage: for example, page 3 with 10 records per page
        /// starts at record 20.
        /// </summary>
        public int Page { get; }

        public int RecordsPerPage { get; }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (!(obj is Paging)) return false;

            var otherPaging = (Paging)obj;
            return (otherPaging.RecordsPerPage == RecordsPerPage &&
                    otherPaging.Page           == Page);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var result = Page.GetHashCode();
                result = (result * 397) ^ RecordsPerPage;

                return result;
            }
        }

        public static bool operator ==(Paging p1, Paging p2)
        {
            return p1.Equals(p2);
        }

        public static bool operator !=(Paging p1, Paging p2)
        {
            return !p1.Equals(p2);
        }
    }
}
