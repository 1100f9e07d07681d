/*
 * Carries the facility id from a start-scoring deep link together with its source URI. Because the
 * constructor is protected, code outside subclasses builds instances through the nested Builder.
 * Equals and GetHashCode compare by source URI and facility id, so queries with the same values
 * act as one key.
 */
using System;
using CyleRa.Mobile.Util.UriQuery.Model;

namespace CyleRa.Business.DeepLinks.Models.Queries
{
    public class StartScoringQuery : UriQuery
    {
        public int FacilityId { get; protected set; }
        
        protected StartScoringQuery(string source, int facilityId)
            :base(source)
        {
            FacilityId = facilityId;
        }

        public class Builder : GenericBuilder<StartScoringQuery>
        {
            /// <summary>
            /// Stays 0 when SetFacilityId is never called, and Build passes that 0 on unchanged.
            /// </summary>
            protected int mFacilityId;
            
            public Builder() { }
            public Builder(string sourceUri) : base(sourceUri) { }

            public override StartScoringQuery Build()
            {
                return new StartScoringQuery(
                    mSourceUri, 
                    mFacilityId);
            }

            public Builder SetFacilityId(int facilityId)
            {
                mFacilityId = facilityId;
                return this;
            }
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // The exact type must match, so a subclass instance never equals a StartScoringQuery,
            // even when its values are the same.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            var that = obj as StartScoringQuery;
            
            if (!string.Equals(SourceUri, that.SourceUri) ||
                FacilityId != that.FacilityId)
            {
                return false;
            }
            
            return true;
        }
        
        public override int GetHashCode()
        {
            // A null SourceUri hashes like the empty string, which keeps the hash consistent with
            // string.Equals treating two nulls as equal. The multiply-by-31 step mixes in
            // FacilityId, so equal pairs always hash the same.
            var hashCode = (SourceUri ?? string.Empty).GetHashCode();
            hashCode = hashCode * 31 + FacilityId.GetHashCode();

            return hashCode;
        }
    }
}
