/*
 * Represents a facility search deep link with a facility tag and a page title. The nested parser
 * accepts only strings that contain "/facilitysearch". It builds the Uri and the query parameter
 * map, then reads facilityTags and pageTitle. These pass through the Builder, which unescapes
 * both, and then the constructor, which trims them. Parse reports any exception to ParserDidFail
 * and returns null instead of throwing; it also returns null for strings without that path marker.
 * Equality and hashing cover the source URI, the tag and the title.
 */
using System;
using CyleRa.Mobile.Util.UriQuery.Model;
using CyleRa.Mobile.Util.UriQuery.Parser;

namespace CyleRa.Business.Services.DeepLinks
{
    public class FacilitySearchQuery : UriQuery
    {
        public string FacilityTag
        {
            get;
            protected set;
        }

        public string PageTitle { 
            get;
            protected set;
        }

        protected FacilitySearchQuery(string source, string facilityTag, string pageTitle) : base(source)
        {
            // Both strings go through the base Trim, with null as the second argument, after the
            // builder has unescaped them.
            FacilityTag = Trim(facilityTag, null);
            PageTitle = Trim(pageTitle, null);
        }

        public override bool Equals(object obj)
        {
            if (this == obj)
            {
                return true;
            }
            else if ((obj == null) || !GetType().Equals(obj.GetType()))
            {
                return false;
            }

            FacilitySearchQuery query = obj as FacilitySearchQuery;

            if (!string.Equals(SourceUri, query.SourceUri) || !string.Equals(FacilityTag, query.FacilityTag) || !string.Equals(PageTitle, query.PageTitle))
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            int result = (SourceUri ?? "").GetHashCode();
            // A null tag or title hashes like the empty string, although Equals keeps null and the
            // empty string distinct.
            result = 31 * result + (FacilityTag ?? "").GetHashCode();
            result = 31 * result + (PageTitle ?? "").GetHashCode();

            return result;
        }

        public class Builder : GenericBuilder<FacilitySearchQuery>
        {
            protected string mFacilityTag;
            protected string mPageTitle;

            public Builder()
            {
            }

            public Builder(string sourceUri) : base(sourceUri)
            {
            }

            public override FacilitySearchQuery Build()
            {
                return new FacilitySearchQuery(mSourceUri, mFacilityTag, mPageTitle);
            }

            public Builder SetFacilityTag(string facilityTag)
            {
                mFacilityTag = UnescapeDataString(facilityTag);

                return this;
            }

            public Builder SetSerachPageTitle(string pageTitle)
            {
                mPageTitle = UnescapeDataString(pageTitle);

                return this;
            }
        }

        public class FacilitySearchQueryParser : UriStringParser<FacilitySearchQuery>
        {
            private const string FACILITY_TAGS = "facilityTags";
            private const string PAGE_TITLE = "pageTitle";

            public override FacilitySearchQuery Parse(string uriString)
            {
                // Clears the query parameters the parser holds, so nothing from an earlier Parse
                // on the same instance can be read here.
                ResetQueryParams();

                try
                {
                    // This check is case-sensitive and scans the whole string, query part
                    // included, before any URI parsing happens. A null uriString throws here and
                    // is handled by the catch below.
                    if (uriString.Contains("/facilitysearch"))
                    {
                        Uri uri = new Uri(uriString);

                        EnsureValidUri(uri);

                        // Must come before the GetQueryParam calls below, because they read from
                        // the map this fills.
                        BuildQueryParams(uri);

                        // A parameter missing from the URI reaches each setter as null.
                        FacilitySearchQuery.Builder builder = new FacilitySearchQuery.Builder(uriString)
                                .SetFacilityTag(GetQueryParam(FACILITY_TAGS, null))
                                .SetSerachPageTitle(GetQueryParam(PAGE_TITLE, null));

                        return builder.Build();
                    }
                }
                catch (Exception e)
                {
                    // The exception is reported only through this callback, and only when one is
                    // set; the method then returns null.
                    ParserDidFail?.Invoke(e);
                }

                return null;
            }
        }
    }
}
