/*
 * Chains several time-series filters into one, passing each filter's output as the next filter's
 * input in array order and returning the last result.
 */
using System;

namespace CyleRa.Compete.Library.DataProcessing
{
    public class CompositeTimeSeriesFilter : ITimeSeriesFilter
    {
        public ITimeSeriesFilter[] Filters { get; }

        public CompositeTimeSeriesFilter(params ITimeSeriesFilter[] filters)
        {
            // The params array is kept as given, so later changes to an array the caller passed in
            // also change the chain.
            Filters = filters ?? throw new ArgumentNullException(nameof(filters));

            if (Filters.Length < 1)
            {
                throw new ArgumentException("`filters` must contain one or more ITimeSeriesFilter elements");
            }
        }

        public TimeSeries TransformData(TimeSeries timeSeries)
        {
            if (timeSeries == null)
            {
                throw new ArgumentNullException(nameof(timeSeries));
            }

            foreach (var filter in Filters)
            {
                timeSeries = filter.TransformData(timeSeries);
            }

            return timeSeries;
        }
    }
}
