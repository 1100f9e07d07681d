// Stands in for FFImageLoading's CornersTransformation (rounded corners of a given size) and its
// CornerTransformType. Nothing is drawn here; the transformation keeps its settings.
namespace FFImageLoading.Transformations
{
    public enum CornerTransformType
    {
        TopLeftRounded = 1,
        TopRightRounded = 2,
        BottomLeftRounded = 4,
        BottomRightRounded = 8,
        AllRounded = TopLeftRounded | TopRightRounded | BottomLeftRounded | BottomRightRounded,
    }

    public class CornersTransformation : FFImageLoading.Work.ITransformation
    {
        public CornersTransformation(double cornersSize, CornerTransformType cornersTransformType)
        {
            CornersSize = cornersSize;
            CornersTransformType = cornersTransformType;
        }

        public double CornersSize { get; }

        public CornerTransformType CornersTransformType { get; }
    }
}
