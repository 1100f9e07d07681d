/*
 * A set of play style flags kept in a 64-bit field, with helpers to set, clear and test flags. The
 * constructor masks its input to the seven defined bits, but SetOption and direct writes to Value
 * do not. Being a struct, calling SetOption on a copy, such as one read out of a nullable
 * property, leaves the original unchanged.
 */
using System;

namespace Cylera.Social.Model
{
    public struct PlayStyle
    {
        /// <summary>
        /// The mask covers bits 0 to 6, which is 127, the same bits as Option.All.
        /// </summary>
        const UInt64 Mask = 
        (UInt64) (Option.   Competitive
            | Option.       Friendly
            | Option.       Wager
            | Option.       Drinks
            | Option.       TeamPlay
            | Option.       Couples
            | Option.       Mulligans);
        
        public Option Value;        
        
        [Flags]
        public enum Option: UInt64
        {
            Unspecified = 0,
            None = Unspecified,
            Competitive = 1 << 0,
            Friendly = 1 << 1,
            Wager = 1 << 2,
            Drinks = 1 << 3,
            TeamPlay = 1 << 4,
            Couples = 1 << 5,
            Mulligans = 1 << 6,
            All = Competitive
                | Friendly
                | Wager
                | Drinks
                | TeamPlay
                | Couples
                | Mulligans
        }
        
        #region constructor
        public PlayStyle(UInt64 value)
        {
            // Undefined bits are dropped: 133 is 128 + 4 + 1, and 133 & 127 leaves 5, which is
            // Competitive and Wager.
            this.Value = (Option)(value & Mask);
        }        
        #endregion
        
        #region utility methods
        public void SetOption(Option option) => this.Value |= option;
        public void ClearOption(Option option) => this.Value &= ~option;
        /// <summary>
        /// True only when every bit of the argument is set, so HasOption(None) is always true
        /// because zero ANDed with anything equals zero.
        /// </summary>
        public bool HasOption(Option option) => (this.Value & option) == option;
        #endregion
        /// <summary>
        /// Returns a value with no options set, through the masking constructor.
        /// </summary>
        public static PlayStyle New
        {
            get
            {
                return new PlayStyle(0);
            }
        }
    }
}
