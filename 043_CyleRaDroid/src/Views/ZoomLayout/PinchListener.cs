/*
 * Turns ScaleGestureDetector events into zoom changes on a ZoomEngine. During a pinch the focus
 * point is resolved once and reused, while the current zoom is multiplied by each event's scale
 * factor. At the end the stored target is cleared. If the engine allows overpinching and zoom lies
 * outside the resolved min/max, it animates back to that bound; otherwise the state returns to
 * None.
 */
using Android.Views;
using System;

namespace CyleRa.Droid.Views.ZoomLayout
{
    public class PinchListener : ScaleGestureDetector.SimpleOnScaleGestureListener
    {
        private ZoomEngine zoomEngine;

        private float mAbsTargetX = 0f;
        private float mAbsTargetY = 0f;

        public PinchListener(ZoomEngine zoomEngine)
        {
            this.zoomEngine = zoomEngine;
        }

        public override bool OnScaleBegin(ScaleGestureDetector detector)
        {
            // Always accept the began state
            return true;
        }

        public override bool OnScale(ScaleGestureDetector detector)
        {
            // With zoom disabled the event is not consumed.
            if (!zoomEngine.ZoomEnabled)
            {
                return false;
            }
            if (zoomEngine.SetState(State.Pinching))
            {
                // A stored value near zero counts as unset; because of the OR, a focus resolving
                // to 0 on either axis makes both be recomputed on every event.
                float EPSILON = 0.0001f;
                bool areAbsTargetsUnset =
                                            Math.Abs(mAbsTargetX) < EPSILON ||
                                            Math.Abs(mAbsTargetY) < EPSILON;
                if (areAbsTargetsUnset)
                {
                    // The focus is negated and offset by the current scaled pan, then passed to
                    // UnresolvePan and stored for the rest of the gesture.
                    var viewFocusX = -detector.FocusX;
                    var viewFocusY = -detector.FocusY;
                    viewFocusX += zoomEngine.GetScaledPanX();
                    viewFocusY += zoomEngine.GetScaledPanY();
                    mAbsTargetX = zoomEngine.UnresolvePan(viewFocusX);
                    mAbsTargetY = zoomEngine.UnresolvePan(viewFocusY);
                }
                // ScaleFactor is the span ratio since the previous event, so steps compound: zoom
                // 2 with factor 1.1 gives 2.2.
                var pinchMultiplier = detector.ScaleFactor;
                var targetZoom = zoomEngine.Zoom * pinchMultiplier;
                zoomEngine.ApplyPinch(targetZoom, mAbsTargetX, mAbsTargetY, true);
                return true;
            }
            return false;
        }

        public override void OnScaleEnd(ScaleGestureDetector detector)
        {
            // Reset the absolute targets
            mAbsTargetX = 0f;
            mAbsTargetY = 0f;
            // Check that zoom does not exceed boundaries.
            if (zoomEngine.OverPinchable)
            {
                // Zero means zoom is within bounds; e.g. bounds 1 to 4 with zoom 5 give 4.
                var newZoom = 0f;
                var highestAllowedZoom = zoomEngine.ResolveZoom(zoomEngine.MaxZoom, zoomEngine.MaxZoomMode);
                var lowestAllowedZoom = zoomEngine.ResolveZoom(zoomEngine.MinZoom, zoomEngine.MinZoomMode);
                if (zoomEngine.GetZoom() < lowestAllowedZoom)
                {
                    newZoom = lowestAllowedZoom;
                }
                if (zoomEngine.GetZoom() > highestAllowedZoom)
                {
                    newZoom = highestAllowedZoom;
                }
                if (newZoom > 0f)
                {
                    // On this path the state is not set to None here.
                    zoomEngine.AnimateZoom(newZoom, true);
                    return;
                }
            }
            zoomEngine.SetState(State.None);
        }
    }
}
