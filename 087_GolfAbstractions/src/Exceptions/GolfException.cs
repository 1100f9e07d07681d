/*
 * Abstract base exception that carries an optional list of detail strings next to the message and
 * keeps that list through serialization. The message-based constructors chain into the one taking
 * message, inner exception and details. GetObjectData writes the list as a string array, and the
 * serialization constructor reads it back into a new list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Golf.Abstractions.Exceptions
{
    [Serializable]
    public abstract class GolfException : Exception
    {
        protected GolfException() : this("An unexpected business error has occurred.")
        {
        }

        protected GolfException(string message, List<string> details = null) : this(message, null, details)
        {
        }

        protected GolfException(string message, Exception innerException, List<string> details = null)
            : base(message, innerException)
        {
            ErrorDetails = details;
        }

        /// <summary>
        /// Gets an array of specific details about the error.
        /// </summary>
        public List<string> ErrorDetails { get; set; }

        /// <summary>
        /// Restores the stored state first, then merges the extra details: they replace a null
        /// restored list, or are appended to an existing one.
        /// </summary>
        protected GolfException(SerializationInfo serializationInfo, StreamingContext context, List<string> details)
            : this(serializationInfo, context)
        {
            if (details != null)
                if (ErrorDetails == null)
                    ErrorDetails = details;
                else
                    ErrorDetails.AddRange(details);
        }

        /// <summary>
        /// Used by serialization
        /// </summary>
        protected GolfException(SerializationInfo serializationInfo, StreamingContext context)
            : base(serializationInfo,
                   context)
        {
            var details = (string[])serializationInfo.GetValue(
                nameof(ErrorDetails),
                typeof(string[]));
            // A null array, written when ErrorDetails was null, restores as null rather than as an
            // empty list.
            ErrorDetails = details == null ? null : new List<string>(details);
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(
                info,
                context);
            var details = ErrorDetails?.ToArray();
            info.AddValue(
                nameof(ErrorDetails),
                details);
        }

    }
}
