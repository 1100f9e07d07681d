using CyleRa.Compete.Droid.Features.HandicapLinking;
using MikePhil.Charting.Data;
using Xunit;

namespace Tests.CompeteHandicap
{
    public class HandicapChartTests
    {
        // The revisions chart plots each index 100 up, so plus handicaps (stored negative) stay
        // above zero; its labels take the 100 off again and show a plus handicap with its "+".
        [Fact]
        public void ChartLabels_UndoTheOffset_AndMarkPlusHandicaps()
        {
            var axis = new HandicapChartYAxisFormatter();
            Assert.Equal("12.4", axis.GetAxisLabel(112.4f, null));
            Assert.Equal("+2.3", axis.GetAxisLabel(97.7f, null));

            var points = new ChartValueFormatter { AxisLabels = new[] { "MAR\n5", "APR\n2" } };
            Assert.Equal(string.Empty, points.GetPointLabel(new Entry(0, 112.4f)));
            Assert.Equal("+1.2", points.GetPointLabel(new Entry(1, 98.8f)));
            Assert.Equal("APR\n2", points.GetAxisLabel(1, null));
        }
    }
}
