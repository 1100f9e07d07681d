using System;

namespace Cylera.Mobile.TeetimesResult.Models.Api
{
    /// <summary>
    /// The sold object for a Tee Time Rate. Includes amount, id, and time.
    /// </summary>
	public class TeetimeSold
	{
        /// <summary>
        /// Gets the Id property.
        /// </summary>
        /// <value>The identifier.</value>
        public int Id { get; private set; }

        /// <summary>
        /// Gets the Amount of tee times sold.
        /// </summary>
        /// <value>The amount.</value>
        public int Amount { get; private set; }

        /// <summary>
        /// Gets the DateTime teetime was sold.
        /// </summary>
        /// <value>The time.</value>
        public DateTime Time { get; private set; }

		/// <summary>
		/// Values are fixed at construction because the setters are private. Amount and time are
		/// taken as given, with no range check and no time zone adjustment.
		/// </summary>
		public TeetimeSold(int id, int amount, DateTime time)
		{
			Id = id;
			Amount = amount;
			Time = time;
		}
	}
}
