/*
 * Result holder that pairs data with an optional exception. ThrowException rethrows a stored
 * exception, or returns the same instance so calls can be chained.
 */
using System;

namespace CyleRa.Checkout.Service
{
    public class PassFail<T>
    {
        public T Data { get; set; }

        public Exception Exception { get; set; }

        public PassFail<T> ThrowException()
        {
            if (Exception != null)
            {
                throw Exception;
            }

            return this;
        }
    }
}
