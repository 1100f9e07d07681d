/*
 * Cached record of when the pop-up was last shown and which delay applies next.
 */
using System;

namespace CyleRa.Checkout.Service
{
    public class PresentationData
    {
        /// <summary>
        /// The numeric values are only labels; the actual hours come from configured delays.
        /// </summary>
        public enum Delay { None = 0, Short = 10, Long = 20 }
        public DateTime DatePresented { get; set; }
        public Delay CurrentDelay { get; set; }
    }
}
