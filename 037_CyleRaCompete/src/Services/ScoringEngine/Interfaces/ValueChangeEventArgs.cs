using System;

namespace CyleRa.Compete.Services.ScoringEngine.Interfaces
{
    /// <summary>
    /// Event arguments for a value changed event.
    /// </summary>
    [Serializable]
    public sealed class ValueChangeEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the type of the value changed.
        /// </summary>
        /// <value>
        /// The type of the value changed.
        /// </value>
        public Type Type { get; set; }

        /// <summary>
        /// Gets or sets the key of the value changed.
        /// </summary>
        public string Key { get; set; }
    }
}
