/*
 * Rounding and summing helpers for Money that always keep the input's currency. The Sum overloads
 * fold items with Money's + operator, so a sequence mixing currencies throws InvalidCastException.
 * The selector overloads project with Enumerable.Select before folding.
 */
using System;
using System.Collections.Generic;
using Golf.Abstractions.Models.Money;

namespace Golf.Abstractions.Models.Money
{
    public static class MoneyExtensions
    {
        /// <summary>
        /// Rounds a Money instance to its nearest integer. If it lays halfway between two numbers,
        /// one of which is even and the other odd, then the even number is returned.
        ///
        /// If you wish the number to round away from zero when midway through two other numbers
        /// use the 'Round(Money, MidpointRounding.AwayFromZero)' function instead.
        /// 
        /// 1.9 => 2
        /// 1.0 => 1
        /// 1.5 => 2
        /// 2.5 => 2
        /// 3.5 => 4
        /// </summary>
        public static Money Round(this Money money)
        {
            return new Money(money.CurrencyCode, Math.Round(money.Amount));
        }
        
        public static Money Round(this Money money, MidpointRounding midpointRounding)
        {
            return new Money(money.CurrencyCode, Math.Round(money.Amount, midpointRounding));
        }
        
        /// <summary>
        /// Also uses banker's rounding at the midpoint: 2.345 to two decimals gives 2.34, while
        /// 2.355 gives 2.36.
        /// </summary>
        public static Money Round(this Money money, int decimals)
        {
            return new Money(money.CurrencyCode, Math.Round(money.Amount, decimals));
        }

        public static Money Floor(this Money money)
        {
            // Floor moves toward negative infinity: -1.5 becomes -2, while 1.5 becomes 1.
            return new Money(money.CurrencyCode, decimal.Floor(money.Amount));
        }

        public static Money Ceiling(this Money money)
        {
            // Ceiling moves toward positive infinity: -1.5 becomes -1, while 1.5 becomes 2.
            return new Money(money.CurrencyCode, decimal.Ceiling(money.Amount));
        }

        public static Money Sum(this IEnumerable<Money> source)
        {
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            // Starts empty and is seeded from the first item, so no zero in an assumed currency is
            // ever added.
            Money? result = null;
            foreach (var item in source)
            {
                if (result.HasValue)
                {
                    result += item;
                }
                else
                {
                    result = item;
                }
            }

            // An empty sequence has no currency to take from, so it yields zero in XXX.
            return result ?? new Money(CurrencyCode.XXX, default(decimal));
        }

        public static Money? Sum(this IEnumerable<Money?> source)
        {
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            // Null items are skipped wherever they appear, and a leading null leaves the result
            // null until the first value seeds it. For example, [null, 5, null, 3] in one currency
            // sums to 8, while empty or all-null input returns null.
            Money? result = null;
            foreach (var item in source)
            {
                if (result.HasValue)
                {
                    if (item.HasValue)
                    {
                        result += item.Value;
                    }
                }
                else
                {
                    result = item;
                }
            }

            return result;
        }

        public static Money Sum<TSource>(this IEnumerable<TSource> source, Func<TSource, Money> selector)
        {
            return Sum(System.Linq.Enumerable.Select(source, selector));
        }

        public static Money? Sum<TSource>(this IEnumerable<TSource> source, Func<TSource, Money?> selector)
        {
            return Sum(System.Linq.Enumerable.Select(source, selector));
        }

    }
}
