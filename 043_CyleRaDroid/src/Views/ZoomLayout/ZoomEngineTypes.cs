namespace CyleRa.Droid.Views.ZoomLayout
{
    using System;
    using Android.Animation;
    using Android.Content;
    using Android.Content.Res;
    using Android.Graphics;
    using Android.OS;
    using Android.Util;
    using Android.Views;
    using Android.Views.Animations;
    using Android.Widget;
    using AndroidX.Core.View;
    using Debug = System.Diagnostics.Debug;

    /// <summary>
    /// How content is first fitted into the layout.
    /// </summary>
    public enum Transformation
    {
        CenterInside,
        CenterCrop,
        None
    }

    /// <summary>
    /// Only one gesture or animation state applies at a time.
    /// </summary>
    public enum State
    {
        None,
        Scrolling,
        Pinching,
        Animating,
        Flinging
    }

    public enum ZoomType
    {
        /**
         * Performs a visual Zoom. Under the hood, it is a scale.
         **/
        Zoom,

        /**
         * Performs a real Zoom. It means that it actually change the size of the viewport.
         **/
        RealZoom
    }


    /// <summary>
    /// Disposable so a listener can release its native peer when no longer needed.
    /// </summary>
    public interface IZoomMatrixListener : IDisposable
    {
        /// <summary>
        /// Receives the engine's current transformation matrix on each update.
        /// </summary>
        void OnUpdate(ZoomEngine engine, Matrix matrix);
        void OnIdle(ZoomEngine engine);
    }
}
