/*
 * Carries the reward id of a reward deep link together with its source URI; it is built through
 * the nested Builder, where an unset id stays 0, and equality and hashing cover both values.
 */
using CyleRa.Mobile.Util.UriQuery.Model;

namespace CyleRa.Business.Services.DeepLinks
{
    public class RewardEarnedQuery : UriQuery
    {
        public int RewardId
        {
            get;
            protected set;
        }

        protected RewardEarnedQuery(string source, int rewardId) : base(source)
        {
            RewardId = rewardId;
        }

        public override bool Equals(object obj)
        {
            // Requires the exact same runtime type, so a query of any other class never matches,
            // even with the same URI and id.
            if (this == obj)
            {
                return true;
            }
            else if ((obj == null) || !GetType().Equals(obj.GetType()))
            {
                return false;
            }

            var query = obj as RewardEarnedQuery;

            if (!string.Equals(SourceUri, query.SourceUri) || !(RewardId == query.RewardId))
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            int result = (SourceUri ?? "").GetHashCode();
            // The id is added after multiplying the URI hash by 31, and the sum wraps on overflow.
            result = 31 * result + RewardId;

            return result;
        }

        public class Builder : GenericBuilder<RewardEarnedQuery>
        {
            protected int mRewardId;

            public Builder()
            {
            }

            public Builder(string sourceUri) : base(sourceUri)
            {
            }

            public override RewardEarnedQuery Build()
            {
                return new RewardEarnedQuery(mSourceUri, mRewardId);
            }

            public Builder SetRewardId(int rewardId)
            {
                mRewardId = rewardId;

                return this;
            }
        }
    }
}
