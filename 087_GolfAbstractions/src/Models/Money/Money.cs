/*
 * Immutable amount tagged with a currency. Addition and subtraction require both operands to share
 * a currency and throw InvalidCastException otherwise, while multiplying or dividing by a scalar
 * keeps the currency. Equality, hashing and ordering all consider currency and amount together,
 * with ordering sorting by currency first.
 */
using Newtonsoft.Json;
using System;
using System.Runtime.Serialization;

namespace Golf.Abstractions.Models.Money
{
    [DataContract]
    public readonly struct Money : IComparable<Money>, IEquatable<Money>
    {
        const string CURRENCY_MISMATCH = "Cannot implicitly convert between two currencies.";
        private readonly decimal _amount;

        [JsonConstructor]
        public Money(CurrencyCode? currencyCode, decimal? amount)
        {
            // Missing values fall back to currency XXX and amount zero; default(Money) skips this
            // constructor, so its currency is the enum's zero value instead.
            CurrencyCode = currencyCode ?? CurrencyCode.XXX;
            _amount = amount ?? 0;
        }

        [DataMember]
        public decimal Amount => _amount;

        [DataMember]
        public CurrencyCode CurrencyCode { get; }

        #region operators


        public static Money operator +(Money a, Money b)
        {

            // No exchange is attempted: any two differing currency codes throw, even when one
            // amount is zero.
            if (a.CurrencyCode != b.CurrencyCode)
            {
                throw new InvalidCastException(CURRENCY_MISMATCH);
            }

            return new Money(a.CurrencyCode, a.Amount + b.Amount);
        }

        public static Money operator -(Money a, Money b)
        {
            if (a.CurrencyCode != b.CurrencyCode)
            {
                throw new InvalidCastException(CURRENCY_MISMATCH);
            }

            return new Money(a.CurrencyCode, a.Amount - b.Amount);
        }

        public static Money operator *(Money left, int scalar)
        {
            return new Money(left.CurrencyCode, left.Amount * scalar);
        }

        public static Money operator *(Money left, long scalar)
        {
            return new Money(left.CurrencyCode, left.Amount * scalar);
        }

        public static Money operator *(Money left, decimal scalar)
        {
            return new Money(left.CurrencyCode, left.Amount * scalar);
        }

        public static Money operator /(Money left, int scalar)
        {
            // Decimal division by zero throws DivideByZeroException, and results outside decimal
            // range throw OverflowException, as with the other operators.
            return new Money(left.CurrencyCode, left.Amount / scalar);
        }

        public static Money operator /(Money left, long scalar)
        {
            return new Money(left.CurrencyCode, left.Amount / scalar);
        }

        public static Money operator /(Money left, decimal scalar)
        {
            return new Money(left.CurrencyCode, left.Amount / scalar);
        }

        public static bool operator ==(Money left, Money right)
        {
            return left.CurrencyCode == right.CurrencyCode && left.Amount == right.Amount;
        }

        public static bool operator !=(Money left, Money right)
        {
            return left.CurrencyCode != right.CurrencyCode || left.Amount != right.Amount;
        }

        #endregion operators

        public int CompareTo(Money other)
        {
            // Unlike the arithmetic operators, comparing different currencies does not throw: they
            // order by the enum's underlying value, and only equal currencies are compared by
            // amount.
            var comparisonResult = CurrencyCode.CompareTo(other.CurrencyCode);
            if (comparisonResult != 0)
            {
                return comparisonResult;
            }

            return Amount.CompareTo(other.Amount);
        }

        #region equals

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (!(obj is Money)) return false;

            var other = (Money)obj;
            // Decimal equality ignores scale, so 1.0 and 1.00 in the same currency are equal.
            return other.Amount == Amount && other.CurrencyCode == CurrencyCode;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var result = Amount.GetHashCode();
                // The amount hash is multiplied by the prime 397 before the currency is XOR-ed in;
                // decimal's hash already matches for values like 1.0 and 1.00, which keeps it
                // consistent with Equals.
                result = (result * 397) ^ (ushort)CurrencyCode;

                return result;
            }
        }

        public bool Equals(Money other)
        {
            return Amount == other.Amount && CurrencyCode == other.CurrencyCode;
        }

        #endregion equals
    }
}
