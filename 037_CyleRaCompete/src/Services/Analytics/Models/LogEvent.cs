using System;
using System.Collections.Generic;
using System.Linq;

namespace CyleRa.Compete.Services.Analytics.Models
{
    /// <summary>
    /// Immutable once built from outside the type; the setters are protected.
    /// </summary>
    public class LogEvent : Event
    {
        /// <summary>
        /// Name of the event being logged
        /// </summary>
        public string Name { get; protected set; }

        /// <summary>
        /// Collection of <see cref="Parameter"/>s to pass along with the event being logged
        /// </summary>
        public Parameter[] Parameters { get; protected set; }

        /// <param name="name">Name of the event being logged</param>
        /// <param name="parameters">Collection of <see cref="Parameter"/>s to pass along with the event being logged</param>
        public LogEvent(string name, params Parameter[] parameters)
        {
            // The name is required, so a builder whose name was never set fails here at Build
            // time.
            Name = name ?? throw new ArgumentNullException(nameof(name));
            // Parameters is kept as passed and may be null when this constructor is called
            // directly with null. Build always supplies an array, possibly empty.
            Parameters = parameters;
        }

        /// <summary>
        /// "Builder" pattern implementation of <see cref="LogEvent"/>
        /// </summary>
        public class Builder
        {
            protected string name;
            protected IList<Parameter> parameters;

            /// <summary>
            /// Initialize with default feature / field states
            /// </summary>
            public Builder()
            {
                // The name starts unset; SetName must be called before Build or Build throws.
                name = null;
                parameters = new List<Parameter>();
            }

            /// <returns><see cref="LogEvent"/> object with current state</returns>
            public LogEvent Build()
            {
                // ToArray takes a snapshot, so adding parameters after Build does not change an
                // event that was already built. Build can be called more than once.
                return new LogEvent(name, parameters.ToArray());
            }

            /// <param name="name">Name of the <see cref="LogEvent"/></param>
            public Builder SetName(string name)
            {
                // A null name is rejected here, at the call, rather than later at Build.
                this.name = name ?? throw new ArgumentNullException(nameof(name));
                return this;
            }

            /// <param name="parameter"><see cref="Parameter"/> to add to the <see cref="LogEvent"/></param>
            public Builder AddParameter(Parameter parameter)
            {
                // There is no null or duplicate-name check; parameters keep the order they were
                // added in.
                parameters.Add(parameter);
                return this;
            }

            /// <param name="name">Name attribute for the <see cref="Parameter"/></param>
            /// <param name="value">Value attribute for the <see cref="Parameter"/></param>
            public Builder AddParameter(string name, string value)
            {
                return AddParameter(new Parameter(name, value));
            }

            /// <param name="name">Name attribute for the <see cref="Parameter"/></param>
            /// <param name="value">Value attribute for the <see cref="Parameter"/></param>
            public Builder AddParameter(string name, long value)
            {
                return AddParameter(new Parameter(name, value));
            }

            /// <param name="name">Name attribute for the <see cref="Parameter"/></param>
            /// <param name="value">Value attribute for the <see cref="Parameter"/></param>
            public Builder AddParameter(string name, double value)
            {
                return AddParameter(new Parameter(name, value));
            }
        }
    }
}
