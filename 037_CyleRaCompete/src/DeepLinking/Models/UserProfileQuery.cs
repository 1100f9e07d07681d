/*
 * Holds the numeric profile id taken from a profile deep link. The nested builder creates the
 * query once from the source URI, SetId fills it, and Build hands it out.
 */
using CyleRa.Mobile.Util.UriQuery.Model;

namespace CyleRa.Compete.DeepLinking.Models
{
    /// <summary>
    /// The <see cref="UriQuery"/> object for <see cref="DeepLinkType.ProfileId"/>s
    /// </summary>
    public class UserProfileQuery : UriQuery
    {
        public long Id { get; protected set; }

        protected UserProfileQuery(string sourceUri) : base(sourceUri)
        {
        }

        public new class Builder : UriQuery.GenericBuilder<UserProfileQuery>
        {
            private UserProfileQuery Query { get; }

            public Builder(string sourceUri) : base(sourceUri)
            {
                this.Query = new UserProfileQuery(sourceUri);
            }

            /// <summary>
            /// Build returns the same instance each time, so SetId calls made after Build still
            /// change the query already returned.
            /// </summary>
            public override UserProfileQuery Build()
            {
                return this.Query;
            }

            public Builder SetId(long id)
            {
                this.Query.Id = id;
                return this;
            }
        }
    }
}
