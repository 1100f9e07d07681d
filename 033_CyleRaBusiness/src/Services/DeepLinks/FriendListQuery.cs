/*
 * Carries the profile id of a friend-list deep link together with its source URI; it is built
 * through the nested Builder, where an unset id stays 0, and equality and hashing cover both
 * values.
 */
using CyleRa.Mobile.Util.UriQuery.Model;

namespace CyleRa.Business.Services.DeepLinks
{
    public class FriendListQuery : UriQuery
    {
        public int ProfileId
        {
            get;
            protected set;
        }

        protected FriendListQuery(string source, int profileId) : base(source)
        {
            ProfileId = profileId;
        }

        public override bool Equals(object obj)
        {
            // Requires the exact same runtime type, so a query of another class never matches,
            // even one with the same URI and id.
            if (this == obj)
            {
                return true;
            }
            else if ((obj == null) || !GetType().Equals(obj.GetType()))
            {
                return false;
            }

            var query = obj as FriendListQuery;

            if (!string.Equals(SourceUri, query.SourceUri) || !(ProfileId == query.ProfileId))
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            int result = (SourceUri ?? "").GetHashCode();
            // The id is added after multiplying the URI hash by 31, and the result wraps on
            // overflow.
            result = 31 * result + ProfileId;

            return result;
        }

        public class Builder : GenericBuilder<FriendListQuery>
        {
            protected int mProfileId;

            public Builder()
            {
            }

            public Builder(string sourceUri) : base(sourceUri)
            {
            }

            public override FriendListQuery Build()
            {
                return new FriendListQuery(mSourceUri, mProfileId);
            }

            public Builder SetProfileId(int profileId)
            {
                mProfileId = profileId;

                return this;
            }
        }
    }
}
