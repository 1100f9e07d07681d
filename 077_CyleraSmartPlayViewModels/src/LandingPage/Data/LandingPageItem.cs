/*
 * Abstract base for every landing-page row. It holds a text color and an index, and each subclass
 * must define what a touch does.
 */
using System.Drawing;

namespace Cylera.Smart.Play.ViewModels.LandingPage.Data
{
    public abstract class LandingPageItem
    {
        public Color TextColor { get; set; }
        public int Index { get; set; }

        public LandingPageItem(Color textColor)
        {
            TextColor = textColor;
        }

        public abstract void TouchLandingPageItem();
    }
}
