/*
 * An exception that carries the failed checkout precondition in a read-only field for whoever
 * catches it.
 */
using System;
using CyleRa.Checkout.Service.Presenter;

namespace CyleRa.Checkout.Service.Manager
{
    public class CheckoutPreconditionException : Exception
    {
        public readonly CheckoutPrecondition FailCondition;

        /// <summary>
        /// No message goes to the base Exception, so Message keeps its default text.
        /// </summary>
        public CheckoutPreconditionException(CheckoutPrecondition failCondition)
        {
            FailCondition = failCondition;
        }
    }
}
