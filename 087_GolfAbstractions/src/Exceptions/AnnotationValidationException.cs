/*
 * GolfException variant whose message and detail strings go straight to the base constructor.
 */
using System.Collections.Generic;

namespace Golf.Abstractions.Exceptions
{
    public class AnnotationValidationException : GolfException
    {
        public AnnotationValidationException(string message, List<string> details)
            : base(message, details)
        {
        }
    }
}
