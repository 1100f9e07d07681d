/*
 * Smooths every channel of a time series with a first-order low-pass (exponential) filter, writing
 * into a copy.
 */
using System;

using CyleRa.Compete.Library.Filters;
using CyleRa.Compete.Util;

namespace CyleRa.Compete.Library.DataProcessing
{
    public class TimeSeriesLowpassFilter : ITimeSeriesFilter
    {
        /// <summary>
        /// Weight of the new sample, from 0 to 1: 1 passes the input through, and 0 holds each
        /// channel at its first value.
        /// </summary>
        private double alpha;

        public TimeSeriesLowpassFilter(double alpha)
        {
            // constrain from 0 to 1
            this.alpha = ValueRangeUtil.ConstrainToRange(alpha, 0, 1);
        }

        public TimeSeriesLowpassFilter(double samplingRate, double cutoffFrequency)
        {
            // Derives alpha from the cutoff's RC time constant and the sampling period; a period
            // of 0.01 with a cutoff near 15.9 Hz makes rc 0.01 and alpha 0.5.
            double rc = 1.0 / (2 * Math.PI * cutoffFrequency);
            double dt = Units.FrequencyToTimePeriod(samplingRate);

            this.alpha = ValueRangeUtil.ConstrainToRange(dt / (dt + rc), 0, 1);
        }

        public TimeSeries TransformData(TimeSeries timeSeries)
        {
            if (timeSeries == null)
            {
                throw new ArgumentNullException(nameof(timeSeries));
            }

            int count = timeSeries.Count;
            int dims = timeSeries.Dimensions;

            // get a copy to write data to without affecting input timeseries
            TimeSeries ts = timeSeries.Copy();

            for (int d = 0; d < dims; d++)
            {
                ts[0, d] = timeSeries[0, d];

                // Each output uses the previous filtered value from ts, not the previous raw
                // input.
                for (int n = 1; n < count; n++)
                {
                    ts[n, d] = Library.Filters.Filters.LowPassFilter(ts[n - 1, d], 
                        timeSeries[n, d], alpha);
                }
            }

            return ts;
        }
    }
}
