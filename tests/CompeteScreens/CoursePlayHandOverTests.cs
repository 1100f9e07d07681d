using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.CoursePlay.Services;
using Tests.CompeteCore;
using Xunit;

namespace Tests.CompeteScreens
{
    [Collection("CompeteLocator")]
    public class CoursePlayHandOverTests
    {
        // The course-play screens (round join, golfer details, competition round setup, score
        // input) read what the screen before put in the course-play container under a text key:
        // the phone's loader must register one container for all of them.
        [Fact]
        public void A_golfer_put_by_one_course_play_screen_is_read_by_the_next()
        {
            Assert.Null(CompeteHost.Load());
            var golfer = new RoundGolferItem();
            Locator.Get<ICoursePlayDataContainer>().Put(golfer, "RoundGolferItemKey");

            Assert.True(Locator.Get<ICoursePlayDataContainer>().TryGet("RoundGolferItemKey", out RoundGolferItem read));
            Assert.Same(golfer, read);
        }
    }
}
