/*
 * Read-only access to a single TimeSeries.
 */
using CyleRa.Compete.Library;

namespace CyleRa.Compete.DataProcessing.Interfaces
{
    public interface ITimeSeriesProvider
    {
        TimeSeries TimeSeries { get; }
    }
}
