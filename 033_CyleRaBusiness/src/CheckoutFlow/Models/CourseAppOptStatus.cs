/*
 * A settable data holder for one opt status entry: a message, a flag, a type, policy text, an
 * enabled state and an attached event handler.
 */
using System;

namespace CyleRa.Business.CheckoutFlow.Models
{
    public class CourseAppOptStatus
    {
        public string Message { get; set; }

        public bool Status { get; set; }

        public OptStatusType Type { get; set; }

        public EventHandler Event { get; set; }

        public string Policy { get; set; }

        public bool Enabled { get; set; }
    }
}
