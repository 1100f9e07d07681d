using Android.Views;
using Android.Widget;
using CyleRa.Mobile.Social.Droid.ProfileScreen.Views;
using IO.Taltenix.Widget;
using Xunit;
using Ids = CyleRa.Social.Droid.Resource.Id;

namespace Tests.CourseAppRewards
{
    public class HandicapSliderViewTests
    {
        [Fact]
        public void TheSliderTakesItsViewsFromTheRowItIsMadeFor()
        {
            var row = new LinearLayout(null);
            var label = new TextView(null) { Id = Ids.handicapStaticLabel };
            var increase = new View(null) { Id = Ids.handicapIncreaseValueView };
            row.AddView(label);
            row.AddView(new TextView(null) { Id = Ids.handicapValueLabel });
            row.AddView(new MultiSlider(null) { Id = Ids.handicapSlider });
            row.AddView(increase);
            row.AddView(new View(null) { Id = Ids.handicapDecreaseValueView });
            row.AddView(new ImageView(null) { Id = Ids.handicapIncreaseValueImage });
            row.AddView(new ImageView(null) { Id = Ids.handicapDecreaseValueImage });

            var slider = new HandicapSliderView(row);

            Assert.Equal("Golf Handicap", label.Text);
            Assert.Same(increase, slider.IncreaseValueView);
        }
    }
}
