/*
 * Carries an estimated-savings amount with its money-formatted text, a visibility flag and display
 * strings; none of its members carries a data-contract attribute.
 */
using CyleRa.Mobile.Models.DataContracts;

namespace CyleRa.Checkout.Model.Invoice
{
    public class EstimatedSavings
    {
        public decimal Value { get; set; }

        public string MoneyFormattedValue { get; set; }

        public bool IsEstimatedSavingsVisible { get; set; }

        public string EstimatedSavingValuePerTimePeriod { get; set; }

        public string EstimatedSavingWithProduct { get; set; }

        public string EstimatedSavingsActionText { get; set; }
    }
}
