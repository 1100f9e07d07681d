/*
 * Pairs a display name with a Money amount in public fields, for one fee line such as an entry in
 * Invoice.FeeItemList.
 */
using Cylera.Smart.Play.Model.DataContracts;

namespace Cylera.Smart.Play.ViewModels.Checkout.Data
{
    public class TotalInfoItem
    {
        public string Name;
        public Money Amount;

        public TotalInfoItem(string name, Money amount)
        {
            Name = name;
            Amount = amount;
        }
    }
}
