using System;

namespace Cylera.Mobile.TeetimeResult.Droid
{
    /// <summary>
    /// Preserve attribute that won't be linked out by the linker
    /// </summary>
    public class PreserveAttribute : Attribute
    {
        /// <summary>
        /// An attribute with this name is honoured by the linker by name alone, so it needs no
        /// members.
        /// </summary>
        public PreserveAttribute()
        {
        }
    }
}
