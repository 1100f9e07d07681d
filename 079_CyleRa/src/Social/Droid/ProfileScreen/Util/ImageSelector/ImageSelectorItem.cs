/*
 * Describes one selector entry: its label, a drawable resource shown above the label, and a
 * callback that receives the tapped row's adapter position.
 */
using System;

namespace CyleRa.Social.Droid.ProfileScreen.Util.ImageSelector
{
    public class ImageSelectorItem
    {
        #region Properties

        public string Label { get; protected set; }
        public int ImageResource { get; protected set; }
        public Action<int> OnClick { get; protected set; }
        #endregion

        public ImageSelectorItem(
            string label, 
            int imageResource,
            Action<int> onClick)
        {
            Label = label;
            ImageResource = imageResource;
            OnClick = onClick;
        }
    }
}
