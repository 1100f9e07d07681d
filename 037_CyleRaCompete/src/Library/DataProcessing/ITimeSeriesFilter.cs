namespace CyleRa.Compete.Library.DataProcessing
{
    /// <summary>
    /// Gives a filtered copy of a time series.
    /// </summary>
    public interface ITimeSeriesFilter
    {
        TimeSeries TransformData(TimeSeries timeSeries);
    }
}
