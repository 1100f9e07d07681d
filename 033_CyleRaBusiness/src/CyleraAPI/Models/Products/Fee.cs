/*
 * Describes one named charge as a Money amount plus a FeeType category, used in the invoice and
 * order fee lists.
 */
using System;

namespace CyleRa.Business.CyleraAPI.Models.Products
{
    public class Fee
    {
        public Money Amount
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public FeeType Type
        {
            get;
            set;
        }
    }
}
