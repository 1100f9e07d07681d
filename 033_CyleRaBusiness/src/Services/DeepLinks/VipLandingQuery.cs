/*
 * Extends VipProductQuery with a product page title, a page URL and a primary action title. Its
 * Builder hides the base builder and forwards the three product ids to an inner
 * VipProductQuery.Builder. Build creates that inner query only to read its ids back, and takes the
 * source URI from its own field. The titles only have %20 turned into spaces, while the URL is
 * fully unescaped. No Equals or GetHashCode override is declared here.
 */
using CyleRa.Mobile.Util.UriQuery.Model;

namespace CyleRa.Business.Services.DeepLinks
{
    public class VipLandingQuery : VipProductQuery
    {
        public string ProductPageTitle
        {
            get;
            protected set;
        }

        public string ProductPageUrl
        {
            get;
            protected set;
        }

        public string PrimaryActionTitle
        {
            get;
            protected set;
        }

        protected VipLandingQuery(string source, int productTypeId, int productId, int productPriceId, string productPageTitle, string productPageUrl, string primaryActionTitle) : base(source, productTypeId, productId, productPriceId)
        {
            ProductPageTitle = productPageTitle;
            ProductPageUrl = productPageUrl;
            PrimaryActionTitle = primaryActionTitle;
        }

        /// <summary>
        /// Hides VipProductQuery.Builder and derives from GenericBuilder&lt;VipLandingQuery&gt;, so
        /// the product id setters below are its own wrappers, not inherited methods.
        /// </summary>
        public new class Builder : GenericBuilder<VipLandingQuery>
        {
            protected string mProductPageTitle;

            protected string mProductPageUrl;

            protected string mPrimaryActionTitle;

            /// <summary>
            /// Carries only the three product ids; it is created without a source URI, and Build
            /// never reads one from it.
            /// </summary>
            VipProductQuery.Builder innerBuilder = new VipProductQuery.Builder();

            public Builder()
            {
            }

            public Builder(string sourceUri) : base(sourceUri)
            {
            }

            public override VipLandingQuery Build()
            {
                // This intermediate query is discarded once its three ids are copied.
                var baseResult = innerBuilder.Build();
                return new VipLandingQuery(mSourceUri, baseResult.ProductTypeId, baseResult.ProductId, baseResult.ProductPriceId, mProductPageTitle, mProductPageUrl, mPrimaryActionTitle);
            }

            public Builder SetProductTypeId(int productTypeId)
            {
                innerBuilder.SetProductTypeId(productTypeId);
                return this;
            }

            public Builder SetProductId(int productId)
            {
                innerBuilder.SetProductId(productId);
                return this;
            }

            public Builder SetProductPriceId(int productPriceId)
            {
                innerBuilder.SetProductPriceId(productPriceId);
                return this;
            }

            public Builder SetProductPageTitle(string productPageTitle)
            {
                mProductPageTitle = FormatDisplayString(productPageTitle);

                return this;
            }

            public Builder SetProductPageUrl(string productPageUrl)
            {
                // Fully unescaped, unlike the titles: "Join%20Now%21" given as a title becomes
                // "Join Now%21".
                mProductPageUrl = UnescapeDataString(productPageUrl);

                return this;
            }

            public Builder SetPrimaryActionTitle(string primaryActionTitle)
            {
                mPrimaryActionTitle = FormatDisplayString(primaryActionTitle);

                return this;
            }

            /// <summary>
            /// A null originalString is returned as null. Only the
            /// literal %20 is replaced; any other escape stays as it is.
            /// </summary>
            protected virtual string  FormatDisplayString(string originalString)
            {
                var result = originalString?.Replace("%20", " ");

                return result;
            }
        }
    }
}
