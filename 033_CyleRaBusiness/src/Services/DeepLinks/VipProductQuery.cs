/*
 * Holds three product ids (type, product and price) with the source URI. TryParseProductIds splits
 * one digit string into these three and is used by VipLandingQueryParser. The Builder sets each id
 * on its own, and Build passes them to the protected constructor. VipLandingQuery extends this
 * class.
 */
using System;
using CyleRa.Mobile.Util.UriQuery.Model;

namespace CyleRa.Business.Services.DeepLinks
{
    public class VipProductQuery : UriQuery
    {
        public int ProductTypeId
        {
            get;
            protected set;
        }

        public int ProductId
        {
            get;
            protected set;
        }

        public int ProductPriceId
        {
            get;
            protected set;
        }

        protected VipProductQuery(string source, int productTypeId, int productId, int productPriceId) : base(source)
        {
            ProductTypeId = productTypeId;
            ProductId = productId;
            ProductPriceId = productPriceId;
        }

        public static bool TryParseProductIds(string s, out (int productTypeId, int productId, int productPriceId) productIds)
        {
            // Splits on the literal "294" and drops empty pieces, so separators at either end or
            // back to back add nothing. For example, "729482943" yields "7", "8" and "3", giving
            // (7, 8, 3), while "12945294" yields only two pieces and fails.
            var splittedString = s?.Split(new string[] { "294" }, StringSplitOptions.RemoveEmptyEntries);

            if(splittedString != null && splittedString.Length == 3)
            {
                // A piece that does not parse as an int, for example one too large, becomes 0, and
                // the method still returns true.
                int.TryParse(splittedString[0], out var productTypeId);
                int.TryParse(splittedString[1], out var productId);
                int.TryParse(splittedString[2], out var productPriceId);

                productIds = (productTypeId, productId, productPriceId);

                return true;
            }

            // On failure all three outputs are -1.
            productIds = (-1, -1, -1);

            return false;
        }

        public class Builder : GenericBuilder<VipProductQuery>
        {
            protected int mProductTypeId;

            protected int mProductId;

            protected int mProductPriceId;

            public Builder()
            {
            }

            public Builder(string sourceUri) : base(sourceUri)
            {
            }

            public override VipProductQuery Build()
            {
                return new VipProductQuery(mSourceUri, mProductTypeId, mProductId, mProductPriceId);
            }

            public Builder SetProductTypeId(int productTypeId)
            {
                mProductTypeId = productTypeId;

                return this;
            }

            public Builder SetProductId(int productId)
            {
                mProductId = productId;

                return this;
            }

            public Builder SetProductPriceId(int productPriceId)
            {
                mProductPriceId = productPriceId;

                return this;
            }
        }
    }
}
