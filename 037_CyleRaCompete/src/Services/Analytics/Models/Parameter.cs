namespace CyleRa.Compete.Services.Analytics.Models
{
    /// <summary>
    /// The three constructors limit Value to a string, a long or a double, each boxed as object.
    /// Name is not checked for null.
    /// </summary>
    public class Parameter
    {
        /// <summary>
        /// Key associated with the <see cref="Value"/> of the <see cref="Parameter"/>
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Value asscoaited with the <see cref="Name"/> of the <see cref="Parameter"/>
        /// </summary>
        public object Value { get; }

        /// <param name="name">Name attribute for the <see cref="Parameter"/></param>
        /// <param name="value">Value attribute for the <see cref="Parameter"/></param>
        public Parameter(string name, string value)
        {
            this.Name = name;
            this.Value = value;
        }

        /// <param name="name">Name attribute for the <see cref="Parameter"/></param>
        /// <param name="value">Value attribute for the <see cref="Parameter"/></param>
        public Parameter(string name, long value)
        {
            this.Name = name;
            this.Value = value;
        }

        /// <param name="name">Name attribute for the <see cref="Parameter"/></param>
        /// <param name="value">Value attribute for the <see cref="Parameter"/></param>
        public Parameter(string name, double value)
        {
            this.Name = name;
            this.Value = value;
        }
    }
}
