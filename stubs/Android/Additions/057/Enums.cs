// Stand-in for the framework's EXIF image orientation enum (Android.Media), with Android's values.
namespace Android.Media
{
    public enum Orientation
    {
        Undefined = 0,
        Normal = 1,
        FlipHorizontal = 2,
        Rotate180 = 3,
        FlipVertical = 4,
        Transpose = 5,
        Rotate90 = 6,
        Transverse = 7,
        Rotate270 = 8
    }
}
