/*
 * Draws an Android Google Map for one golf hole: a white line from tee through a movable target to
 * the hole, distance labels on both legs, a tee marker and a draggable target marker, with the
 * camera aimed along the tee-to-hole line. OnMapReady hooks the map events and registers this
 * renderer as the CustomHoleMap's controller. Taps and drags move the target, UpdateMarker may
 * snap it to the green centre, writes it into CustomMap.Center and redraws the overlays. Automatic
 * framing runs on a camera change only while autoPositioning is false, and OnPreDataChange clears
 * that flag and the overlays before new hole data arrives.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Graphics;
using Android.Graphics.Drawables;
using Com.Google.Maps.Android.UI;
using CyleRa.CoursePlay;
using CyleRa.CoursePlay.Droid;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.CoursePlay.Scoring.Model;
using CyleRa.CoursePlay.XForm;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using Xamarin.Forms.Maps.Android;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(CustomHoleMap), typeof(XFormsRenderer.Droid.CustomHoleMapRenderer))]
namespace XFormsRenderer.Droid
{
    public class CustomHoleMapRenderer : MapRenderer, IMapController
    {
        /// <summary>
        /// Lowest zoom UpdateCameraBearing accepts from GetCameraZoom; below it a distance-based
        /// zoom between 16.2 and 19.2 is used instead.
        /// </summary>
        public static float MinTargetZoom = 16.2f;

        /// <summary>
        /// Pixel size of the bitmap MakeIcon draws each leg-distance label into: the label is
        /// scaled to the width and centred in the height.
        /// </summary>
        public static int CenterDistanceLabelsHeight = 200;
        public static int CenterDistanceLabelsWidth = 240;


        /// <summary>
        /// Turns layoutDistance into label bitmaps; both are created together in OnElementChanged
        /// and reused for every label.
        /// </summary>
        IconGenerator iconGenerator;

        Android.Widget.TextView layoutDistance;


        /// <summary>
        /// These properties read the bound element on every access, so nothing is cached here and
        /// new element values show up on the next redraw.
        /// </summary>
        private CustomHoleMap CustomMap => Map as CustomHoleMap;

        private IList<CustomHolePin> Pins => CustomMap.CustomPins;

        private Position TeePosition => CustomMap.TeePosition;

        private Position Center => CustomMap.Center;

        private Position HolePosition => CustomMap.HolePosition;

        private DistanceUnit DistanceUnit => CustomMap.DistanceUnit;

        private Position CenterDown => CustomMap.CenterDown;

        private Position CenterUp => CustomMap.CenterUp;

        private double CenterDownDistance => CustomMap.CenterDownDistance;
        private double CenterUpDistance => CustomMap.CenterUpDistance;

        public CustomHoleMapRenderer(Context context) : base(context)
        {
            
        }

        /// <summary>
        /// Detaches handlers and the controller link from an old element; for a new one it builds
        /// the label generator and requests the map, leaving the rest of the wiring to OnMapReady.
        /// </summary>
        protected override void OnElementChanged(ElementChangedEventArgs<Map> e)
        {
            base.OnElementChanged(e);

            if (e.OldElement != null)
            {
                var oldMap = e.OldElement as CustomHoleMap;
                oldMap.OnPreDataChangeEvent -= CustomMap_OnPreDataChange;
                oldMap.MapController = null;

                NativeMap.CameraChange -= Map_CameraChange;
                NativeMap.MarkerDrag -= Map_MarkerDrag;
                NativeMap.MarkerDragStart -= Map_MarkerDragStart;
                NativeMap.MapClick -= Map_MapClick;
            }

            if (e.NewElement != null)
            {
                iconGenerator = new IconGenerator(Context);
                // A null background makes the generated icon show only the inflated text view,
                // without the generator's default bubble.
                iconGenerator.SetBackground(null);

                layoutDistance = (Android.Widget.TextView)Android.Views.LayoutInflater.From(Context).
                    Inflate(Resource.Layout.layout_template_distance, null);

                iconGenerator.SetContentView(layoutDistance);

                // Hands the map back asynchronously through OnMapReady, where the event handlers
                // are attached.
                Control.GetMapAsync(this);
            }
        }

        protected override void OnMapReady(GoogleMap map)
        {
            base.OnMapReady(map);

            CustomMap.OnPreDataChangeEvent += CustomMap_OnPreDataChange;
            // Lets code holding the CustomHoleMap call UpdateMapMarkup on this renderer.
            CustomMap.MapController = this;

            map.CameraChange += Map_CameraChange;
            map.MarkerDrag += Map_MarkerDrag;
            map.MarkerDragStart += Map_MarkerDragStart;
            map.MapClick += Map_MapClick;

            map.UiSettings.ZoomControlsEnabled = false;
            map.UiSettings.MapToolbarEnabled = false;
        }

        /// <summary>
        /// A tap moves the target marker to the tapped point and runs the same snapping and redraw
        /// as a drag.
        /// </summary>
        private void Map_MapClick(object sender, GoogleMap.MapClickEventArgs e)
        {
            draggableMarker.Position = e.Point;
            UpdateMarker();
        }

        private void Map_CameraChange(object sender, GoogleMap.CameraChangeEventArgs e)
        {
            // UpdateCamera sets autoPositioning, so the camera moves from its own animation and
            // later user panning do not reframe again; framing happens once per data change.
            if (!autoPositioning)
            {
                UpdateCamera();
                CreateCenterMarker();
            }
        }

        /// <summary>
        /// Removes all overlays and rearms automatic framing so the next camera change rebuilds
        /// them for the new hole.
        /// </summary>
        private void CustomMap_OnPreDataChange(object sender, EventArgs e)
        {
            autoPositioning = false;

            polyline?.Remove();
            teeMarker?.Remove();
            midUpMarker?.Remove();
            midDownMarker?.Remove();
            draggableMarker?.Remove();
        }

        private void Map_MarkerDrag(object sender, GoogleMap.MarkerDragEventArgs e)
        {
            UpdateMarker();
        }

        private void Map_MarkerDragStart(object sender, GoogleMap.MarkerDragStartEventArgs e)
        {
            UpdateMarker();
        }

        /// <summary>
        /// The dragged position may be replaced by the green centre when a Round is present and
        /// says to snap; the result goes back to the marker and into CustomMap.Center, then the
        /// line and labels are redrawn.
        /// </summary>
        private void UpdateMarker()
        {
            var markerPositon = draggableMarker.Position;

            var geoPosition = new GeoCoordinate(markerPositon.Latitude, markerPositon.Longitude);
            GeoCoordinate projectedPosition;
            if (CustomMap.Round != null && 
                CustomMap.Round.ShouldSnapToGreenCenter(geoPosition, out projectedPosition))
            {
                markerPositon = new LatLng(projectedPosition.Lat, projectedPosition.Lon);
            }

            draggableMarker.Position = markerPositon;
            // Center becomes the middle vertex of the line drawn by
            // UpdatePolylineTeeDistanceMarkers.
            CustomMap.Center = new Position(markerPositon.Latitude, markerPositon.Longitude);

            UpdatePolylineTeeDistanceMarkers();
        }

        /// <summary>
        /// Pins default to the 10 dp tee icon; Hole pins get the 5 dp hole icon. The anchor centres
        /// the icon on the coordinate.
        /// </summary>
        protected override MarkerOptions CreateMarker(Pin pin)
        {
            var markerOption = new MarkerOptions();
            markerOption.SetPosition(new LatLng(pin.Position.Latitude, pin.Position.Longitude));
            markerOption.SetTitle(pin.Label);

            var customPin = pin as CustomHolePin;
            var resId = Resource.Drawable.ic_market_tee_layer;
            int width = 10;
            int height = 10;

            if (customPin.PinType == CustomPinType.Hole)
            {
                resId = Resource.Drawable.ic_marker_hole;
                width = 5;
                height = 5;
            }

            var icon = GetBitmapDescriptor(resId,width,height);

            markerOption.SetIcon(icon);
            markerOption.Anchor(.5f, .5f);//move to the center of marker image
            return markerOption;
        }

        /// <summary>
        /// Converts the size from dp to pixels, draws the drawable into a new ARGB bitmap and wraps
        /// it for a marker.
        /// </summary>
        private BitmapDescriptor GetBitmapDescriptor(int id, int with, int height)
        {
            var drawable = Context.GetDrawable(id);

            var imageWidth = UiUtils.DipToPx(Context, with);
            var imageHeight = UiUtils.DipToPx(Context, height);

            drawable.SetBounds(0, 0, imageHeight, imageWidth);

            var bmp = Bitmap.CreateBitmap(imageHeight, imageWidth, Bitmap.Config.Argb8888);
            var canvas = new Canvas(bmp);

            if (id == Resource.Drawable.ic_market_tee_layer)
            {
                var layerDrawable = (LayerDrawable)drawable;
                var oval = (Android.Graphics.Drawables.VectorDrawable)(layerDrawable.FindDrawableByLayerId(Resource.Id.oval_id));
                // Only the oval layer of the tee drawable is tinted; its other layers keep their
                // own colours.
                oval.SetTintList(Android.Content.Res.ColorStateList.ValueOf(CyleRa.Mobile.AppTheme.Droid.DroidColors.ControlNormalSecondary));
                layerDrawable.Draw(canvas);
            }
            else
            {
                drawable.Draw(canvas);
            }



            var bitmapDescriptor = BitmapDescriptorFactory.FromBitmap(bmp);
            return bitmapDescriptor;
        }

        bool autoPositioning;
        /// <summary>
        /// The flag is set before the animation starts so the CameraChange events it causes skip
        /// Map_CameraChange's reframing.
        /// </summary>
        private void UpdateCamera()
        {
            autoPositioning = true;

            UpdateCameraBearing();

            UpdatePolylineTeeDistanceMarkers();
        }

        /// <summary>
        /// Adjusts the current zoom by the base-2 log of how much of the top screen edge the
        /// tee-to-hole line covers.
        /// </summary>
        float GetCameraZoom()
        {
            double lineDistance = GeoUtil.Distance(
                HolePosition.Latitude,
                HolePosition.Longitude,
                TeePosition.Latitude,
                TeePosition.Longitude,
                DistanceUnit
            );

            // The far edge of the visible region is the top of the screen; under the camera's
            // 45-degree tilt it spans more ground than the near edge.
            var visibleRegion = this.NativeMap.Projection.VisibleRegion;
            double screenFarToFartDistance = GeoUtil.Distance(
                visibleRegion.FarLeft.Latitude,
                visibleRegion.FarLeft.Longitude,
                visibleRegion.FarRight.Latitude,
                visibleRegion.FarRight.Longitude,
                DistanceUnit
            );

            // For example, a 200 m hole under a 400 m top edge gives 0.5; at zoom 16 the result is
            // 16 - log2(0.5) = 17, since each zoom level halves the visible distance.
            var lineScreenDistanceRatio = (float)lineDistance / (float)screenFarToFartDistance;

            float currentCameraZoom = NativeMap.CameraPosition.Zoom;


            // A line longer than the top edge gives a ratio above 1, a positive log and so a lower
            // zoom.
            float result = currentCameraZoom - (float)Math.Log(lineScreenDistanceRatio, 2);

            return result;
        }

        /// <summary>
        /// Aims the camera at the tee-hole midpoint, turned so the hole lies up the screen, tilted
        /// 45 degrees and animated over one second.
        /// </summary>
        private void UpdateCameraBearing()
        {
            Android.Locations.Location startingLocation = new Android.Locations.Location("starting point");
            startingLocation.Latitude = TeePosition.Latitude;
            startingLocation.Longitude = TeePosition.Longitude;
            Android.Locations.Location endingLocation = new Android.Locations.Location("ending point");
            endingLocation.Latitude = HolePosition.Latitude;
            endingLocation.Longitude = HolePosition.Longitude;

            // Plain average of the two coordinates, not a great-circle midpoint.
            LatLng targetLocation = 
                new LatLng((startingLocation.Latitude + endingLocation.Latitude) / 2, (startingLocation.Longitude + endingLocation.Longitude) / 2);

            // Bearing in degrees east of true north from the tee to the hole.
            float angle = startingLocation.BearingTo(endingLocation);

            var cameraZoom = GetCameraZoom();

            // Sometimes the tee and target are initially really close
            // to each other. Increase the zoom so the camera is closer to the shot.
            if (cameraZoom < MinTargetZoom)
            {
                var line = GeoUtil.Distance(
                    startingLocation.Latitude, startingLocation.Longitude,
                    endingLocation.Latitude, endingLocation.Longitude,
                    DistanceUnit.Meters
                );
                // Always in metres regardless of DistanceUnit: a 10 m line gives min(20/5, 3) = 3
                // and zoom 19.2, 25 m gives 1 and 17.2, and 30 m or more gives 16.2.
                cameraZoom = MinTargetZoom + (float)Math.Min(Math.Max(30 - line, 0) / 5, 3);
            }
            
            CameraPosition position = new CameraPosition.Builder()
            .Zoom(cameraZoom)
            .Bearing(angle)
            .Target(targetLocation)
            .Tilt(45)
            .Build();


            var cameraUpdate = CameraUpdateFactory.NewCameraPosition(position);
            NativeMap.AnimateCamera(cameraUpdate, 1000, null);
        }

        /// <summary>
        /// Overlays currently on the map; each is removed before being replaced so only one of each
        /// is shown.
        /// </summary>
        private Android.Gms.Maps.Model.Polyline polyline;
        private Marker teeMarker;
        private Marker draggableMarker;
        private Marker midUpMarker;
        private Marker midDownMarker;

        /// <summary>
        /// Draws tee, target and hole as one white polyline, 5 wide, then rebuilds the tee marker
        /// and leg labels.
        /// </summary>
        private void UpdatePolylineTeeDistanceMarkers()
        {
            polyline?.Remove();


            var center = new LatLng(Center.Latitude, Center.Longitude);

            PolylineOptions polylineOptions = new PolylineOptions()
                .Visible(true)
                .InvokeColor((int)Android.Graphics.Color.White)
                .InvokeWidth(5);

            polylineOptions.Add(
                new LatLng(TeePosition.Latitude, TeePosition.Longitude),
                center,
                new LatLng(HolePosition.Latitude, HolePosition.Longitude));

            polyline = NativeMap.AddPolyline(polylineOptions);
            UpdateTeeDistanceMarkers();
        }

        /// <summary>
        /// Places labels at CenterUp and CenterDown and a tee marker built through CreateMarker
        /// from a made-up Tee pin.
        /// </summary>
        private void UpdateTeeDistanceMarkers()
        { 
            var centerUpMarkerOptions = new MarkerOptions();
            centerUpMarkerOptions.SetPosition(new LatLng(CenterUp.Latitude, CenterUp.Longitude));
            // The label reads the distance then the unit's enum name; a CenterUp distance of 1 or
            // less shows a one-pixel icon instead.
            var icon = CenterUpDistance > 1 ?
                MakeIcon($"{CenterUpDistance} {DistanceUnit}") : MakeEmptyIcon();

            centerUpMarkerOptions.SetIcon(icon);
            centerUpMarkerOptions.Anchor(.5f, .5f);

            var centerDownMarkerOptions = new MarkerOptions();
            centerDownMarkerOptions.SetPosition(new LatLng(CenterDown.Latitude, CenterDown.Longitude));
            icon = MakeIcon($"{CenterDownDistance} {DistanceUnit}");
            centerDownMarkerOptions.SetIcon(icon);
            centerDownMarkerOptions.Anchor(.5f, .5f);


            teeMarker?.Remove();
            midUpMarker?.Remove();
            midDownMarker?.Remove();

            var options = CreateMarker(new CustomHolePin() { Position = TeePosition, PinType = CustomPinType.Tee});

            teeMarker = NativeMap.AddMarker(options);
            midUpMarker = NativeMap.AddMarker(centerUpMarkerOptions);
            midDownMarker = NativeMap.AddMarker(centerDownMarkerOptions);
        }

        /// <summary>
        /// One-pixel bitmap, so the marker exists but shows no readable label.
        /// </summary>
        private BitmapDescriptor MakeEmptyIcon()
        {
            var bmp = Bitmap.CreateBitmap(1, 1, Bitmap.Config.Argb8888);
            var canvas = new Canvas(bmp);
            var bitmapDescriptor = BitmapDescriptorFactory.FromBitmap(bmp);
            return bitmapDescriptor;
        }

        /// <summary>
        /// Renders the text through the shared TextView, scales it to the field width keeping its
        /// aspect ratio, and centres it vertically: a 120×50 icon scales by 2 to 240×100 and sits
        /// at y = (200 − 100) / 2 = 50.
        /// </summary>
        private BitmapDescriptor MakeIcon(string text)
        {
            layoutDistance.Text = text;

            int fieldHeight = CenterDistanceLabelsHeight;
            int fieldWidth = CenterDistanceLabelsWidth;


            var bmp = iconGenerator.MakeIcon();
            var bmp1 = Bitmap.CreateBitmap(fieldWidth, fieldHeight, Bitmap.Config.Argb8888);

            var width = bmp.Width;
            var height = bmp.Height;


            Canvas canvas1 = new Canvas(bmp1);

            // Scale the icon to the width of bmp1
            float xScale1 = ((float)fieldWidth) / width;           
            float yScale1 = xScale1;

            
            // Center the scaled icon vertically in bmp1
            float xPos1 = 0;
            float yPos1 = (bmp1.Height - bmp.Height * yScale1)/2;
           

            Matrix mat = new Matrix();
            mat.PostTranslate(xPos1, yPos1);
            // PreScale after PostTranslate scales first and then moves, so yPos1 is in destination
            // pixels.
            mat.PreScale(xScale1, yScale1);
            Paint paint = new Paint();
            // Filtering smooths the scaled text edges.
            paint.FilterBitmap = true;
            canvas1.DrawBitmap(bmp, mat, paint);


            return BitmapDescriptorFactory.FromBitmap(bmp1);
        }

        /// <summary>
        /// Puts a draggable 48 dp target marker at Center, replacing any earlier one; it runs on
        /// every camera change while framing is off.
        /// </summary>
        private void CreateCenterMarker()
        {
            var centerUpMarkerOptions = new MarkerOptions();
            centerUpMarkerOptions.SetPosition(new LatLng(Center.Latitude, Center.Longitude));

            var icon = GetBitmapDescriptor(Resource.Drawable.ic_marker_custom, 48, 48);

            centerUpMarkerOptions.SetIcon(icon);
            centerUpMarkerOptions = centerUpMarkerOptions.Draggable(true);
            centerUpMarkerOptions.Anchor(.5f, .5f);//move to the center of marker image

            draggableMarker?.Remove();
            draggableMarker = NativeMap.AddMarker(centerUpMarkerOptions);
        }

        /// <summary>
        /// Entry point for code holding the map controller: redraws the line and labels, and moves
        /// the target marker to the element's Center once it exists.
        /// </summary>
        public void UpdateMapMarkup()
        {
            UpdatePolylineTeeDistanceMarkers();

            var center = CustomMap.Center;
            if (draggableMarker != null)
            {
                draggableMarker.Position = new LatLng(center.Latitude, center.Longitude);
            }
        }
    }
}
