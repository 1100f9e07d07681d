/*
 * An Image that only stores an XFormImages value, set by its constructor.
 */
using Xamarin.Forms;

namespace CyleRa.CoursePlay.XForm.Utils
{
    public class VectorImage : Image
    {
        public XFormImages Image { get; protected set; }

        public VectorImage(XFormImages image)
        {
            Image = image;
        }
    }
}
