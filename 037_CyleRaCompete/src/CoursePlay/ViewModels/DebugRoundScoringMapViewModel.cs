/*
 * Adds a hole outline polygon to the scoring map. After the base class places its pins on each
 * placement pass, it builds the polygon from the hole's course features. When those features yield
 * no polygon, it builds one from the shot, center and hole pin coordinates instead.
 */
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.Device.Services.Interfaces;
using CyleRa.Compete.Library;
using CyleRa.Compete.Services.AutoScoring.Util;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.Services.CoursePlay.Util;

namespace CyleRa.Compete.CoursePlay.ViewModels
{
    public class DebugRoundScoringMapViewModel : RoundScoringMapViewModel
    {
        public Polygon2D HolePolygon { get; protected set; }

        public DebugRoundScoringMapViewModel(
            IRoundScoringMapViewManager viewManager,
            IRoundGameManager roundGameManager,
            IRoundSettingsService roundSettingsService,
            IDeviceLocationManager locationManager)
            : base(viewManager, roundGameManager, roundSettingsService, locationManager)
        {
        }

        #region Overrides
        /// <summary>
        /// The base placement runs first, so the fallback polygon in UpdatePolygon reads the pin
        /// coordinates just set for the current hole rather than the previous ones.
        /// </summary>
        protected override void PlaceMapItems()
        {
            base.PlaceMapItems();

            UpdatePolygon();
        }
        #endregion

        #region Methods
        /// <summary>
        /// The polygon is rebuilt only inside PlaceMapItems, so pin drags and location updates
        /// leave it unchanged. When the feature lookup returns no value, the fallback uses the
        /// three pins as placed. On a par 3, or with no center coordinate, the center pin sits on
        /// the hole pin.
        /// </summary>
        protected void UpdatePolygon()
        {
            Polygon2D? holePolygon = HoleGeometry.GetPolygonFromFeatures(RoundGameManager.GetHoleFeature());
            if (holePolygon.HasValue)
            {
                HolePolygon = holePolygon.Value;
            }
            else
            {
                HolePolygon = HoleGeometry.GetPolygonFromFeatures(ShotItem.Coordinate, CenterItem.Coordinate, HoleItem.Coordinate);
            }
        }
        #endregion
    }
}
