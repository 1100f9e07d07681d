/*
 * Data holder for one check-in entry: display strings for customer, course, confirmation, tee
 * time, address, rate and payment status, plus a CheckInStatus. It does no computation or
 * checking.
 */
namespace Cylera.Smart.Play.ViewModels.CheckIn.Data
{
    public class CheckInItem
    {
        public string Subtitle { get; set; }
        public string CustomerName { get; set; }
        public string CourseName { get; set; }
        public string ConfirmationNumber { get; set; }
        public string FormattedTeeTime { get; set; }
        public string Address { get; set; }
        public string RateType { get; set; }
        public string PaymentStatus { get; set; }
        public CheckInStatus Status { get; set; }

        /// <summary>
        /// Copies all nine arguments to the properties of the same name without validation; every
        /// property stays settable afterwards.
        /// </summary>
        public CheckInItem(string subtitle, string customerName, string courseName, string confirmationNumber, string formattedTeeTime,
            string address, string rateType, string paymentStatus, CheckInStatus status)
        {
            Subtitle = subtitle;
            CustomerName = customerName;
            CourseName = courseName;
            ConfirmationNumber = confirmationNumber;
            FormattedTeeTime = formattedTeeTime;
            Address = address;
            RateType = rateType;
            PaymentStatus = paymentStatus;
            Status = status;
        }
    }
}
