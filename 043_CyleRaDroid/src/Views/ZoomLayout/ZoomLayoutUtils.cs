/*
 * Converts a coordinate in a scaled layout to a screen coordinate.
 */
namespace CyleRa.Droid.Views.ZoomLayout
{
    public static class ZoomLayoutUtils 
    {
        public static int ConvertToScreenFrameCoordinate(float zoomLayoutStartCoordinate, int zoomLayoutCoordinate, float axisScale)
        {
            float startCoordinate = zoomLayoutStartCoordinate + zoomLayoutCoordinate * axisScale;

            // Truncates toward zero: start 10, coordinate 21 and scale 1.5 give 41.5, which is
            // returned as 41.
            return (int)startCoordinate;
        }
    }
}
