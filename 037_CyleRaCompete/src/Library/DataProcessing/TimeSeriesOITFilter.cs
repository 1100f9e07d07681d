/*
 * Rotates six-channel samples, read as two three-axis groups (channels 0–2 and 3–5), into the
 * frame given by the left singular vectors of both groups together. Series with any other channel
 * count are returned as the same instance.
 */
namespace CyleRa.Compete.Library.DataProcessing
{
    public class TimeSeriesOITFilter : ITimeSeriesFilter
    {
        public TimeSeries TransformData(TimeSeries timeSeries)
        {
            // OIT filter on 6 channel data
            if (timeSeries.Dimensions != 6)
            {
                return timeSeries;
            }
            
            // Each sample becomes a column, so rows are channels. The two 3×N blocks are joined
            // side by side into 3×2N, and the transposed 3×3 U from its SVD rotates both blocks
            // alike.
            var accel = MathNet.Numerics.LinearAlgebra.Matrix<double>.Build.DenseOfColumns(timeSeries);
        
            var AF = accel.SubMatrix(0, 3, 0, accel.ColumnCount);
            var WF = accel.SubMatrix(3, 3, 0, accel.ColumnCount);
        
            var ABig = AF.Append(WF);
            var Ubig = ABig.Svd(true).U.Transpose();
        
            AF = Ubig * AF;
            WF = Ubig * WF;

            TimeSeries ts = new TimeSeries(timeSeries.Dimensions)
            {
                Id = timeSeries.Id,
                Label = timeSeries.Label
            };

            for (int i = 0; i < accel.ColumnCount; i++)
            {
                double a1 = AF[0, i];
                double a2 = AF[1, i];
                double a3 = AF[2, i];
                double w1 = WF[0, i];
                double w2 = WF[1, i];
                double w3 = WF[2, i];

                ts.Add(new Vector(a1, a2, a3, w1, w2, w3));
            }
        
            return ts;
        }
    }
}
