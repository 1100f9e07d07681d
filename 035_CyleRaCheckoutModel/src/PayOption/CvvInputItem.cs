/*
 * Display data for a CVV entry field: helper text, label text, and a ShowInfo callback that this
 * class stores but never calls.
 */
using System;

namespace CyleRa.Checkout.Model.PayOption
{
    public class CvvInputItem
    {
        public string HelperText { get; set; }

        public string LabelText { get; set; }

        public Action ShowInfo { get; set; }
    }
}
