using CyleRa.CoursePlay.XForm;
using CyleRa.CoursePlay.XForm.Utils;
using Xamarin.Forms.Internals;
using XFormsRenderer.Droid;
using Xunit;

namespace Tests.CoursePlayDroid
{
    public class FormsRenderersTests
    {
        [Fact]
        public void HoleMapAndScorecardIconsAreDrawnByTheCoursePlayRenderers()
        {
            var mapRenderer = typeof(CustomHoleMapRenderer);
            var iconRenderer = typeof(VectorImageRenderer);

            Xamarin.Forms.Forms.Init(null, null);

            Assert.Equal(mapRenderer, Registrar.Registered.GetHandlerType(typeof(CustomHoleMap)));
            Assert.Equal(iconRenderer, Registrar.Registered.GetHandlerType(typeof(VectorImage)));
        }
    }
}
