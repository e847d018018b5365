// Stand-in of Google Maps for Android (Android.Gms.Maps) for this app: a map that keeps its markers, circles and camera.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Gms.Maps.Model;
using Android.OS;
using Android.Util;
using AndroidStandIn;

namespace Android.Gms.Maps
{
    public interface IOnMapReadyCallback
    {
        void OnMapReady(GoogleMap googleMap);
    }

    public class MapView : Android.Widget.FrameLayout
    {
        internal GoogleMap Map;

        public MapView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        /// <summary>
        /// These lifecycle calls do nothing in this stub. The real MapView needs them forwarded
        /// from its activity or fragment for the map to work.
        /// </summary>
        public void OnCreate(Bundle savedInstanceState) { }
        public void OnResume() { }
        public void OnPause() { }
        public void OnDestroy() { }
        public void OnLowMemory() { }
        public void OnSaveInstanceState(Bundle outState) { }

        /// <summary>Calls back on a later UI turn, as the real map does even when it is ready.</summary>
        public void GetMapAsync(IOnMapReadyCallback callback)
        {
            Map = Map ?? new GoogleMap();
            Device.Current.Loop.Post(() => callback.OnMapReady(Map));
        }

        internal override string Describe() => Map == null ? "(map loading)" : Map.Describe();
    }

    public class UiSettings : Java.Lang.Object
    {
        public bool ZoomControlsEnabled { get; set; }
        public bool CompassEnabled { get; set; }
        public bool MyLocationButtonEnabled { get; set; }
        public bool MapToolbarEnabled { get; set; }
    }

    public class CameraPosition : Java.Lang.Object
    {
        /// <summary>
        /// Tilt and bearing are dropped in this stub, while the real CameraPosition keeps them.
        /// </summary>
        public CameraPosition(LatLng target, float zoom, float tilt, float bearing) { Target = target; Zoom = zoom; }
        public LatLng Target { get; }
        public float Zoom { get; }
    }

    public class CameraUpdate : Java.Lang.Object
    {
        internal LatLng Target;
        internal float? Zoom;
    }

    public static class CameraUpdateFactory
    {
        public static CameraUpdate NewLatLng(LatLng latLng) => new CameraUpdate { Target = latLng };
        public static CameraUpdate NewLatLngZoom(LatLng latLng, float zoom) => new CameraUpdate { Target = latLng, Zoom = zoom };

        /// <summary>Centres on the bounds at the zoom that makes their wider side fit the screen.</summary>
        public static CameraUpdate NewLatLngBounds(LatLngBounds bounds, int padding)
        {
            // Padding is ignored here, and the zoom comes from the span alone. A span of 1 degree
            // gives floor(log2 360) = 8, clamped to 2..21, and an empty span gives 15. The real
            // update also fits the bounds to the map's size minus the padding.
            double span = Math.Max(bounds.Northeast.Latitude - bounds.Southwest.Latitude, bounds.Northeast.Longitude - bounds.Southwest.Longitude);
            float zoom = span <= 0 ? 15 : (float)Math.Max(2, Math.Min(21, Math.Floor(Math.Log(360 / span, 2))));
            return new CameraUpdate { Target = bounds.Center, Zoom = zoom };
        }
    }

    public class Projection : Java.Lang.Object
    {
        readonly GoogleMap map;
        internal Projection(GoogleMap map) { this.map = map; }

        /// <summary>Web Mercator pixels around the camera target, which sits at the middle of a 1080x1080 map.</summary>
        public Android.Graphics.Point ToScreenLocation(LatLng location)
        {
            double scale = 256 * Math.Pow(2, map.CameraPosition.Zoom) * 3;
            Func<double, double> y = lat => Math.Log(Math.Tan(Math.PI / 4 + lat * Math.PI / 360));
            var t = map.CameraPosition.Target;
            return new Android.Graphics.Point(
                540 + (int)((location.Longitude - t.Longitude) / 360 * scale),
                540 - (int)((y(location.Latitude) - y(t.Latitude)) / (2 * Math.PI) * scale));
        }
    }

    public class GoogleMap : Java.Lang.Object
    {
        internal readonly List<Marker> Markers = new List<Marker>();
        internal readonly List<Circle> Circles = new List<Circle>();
        IOnMarkerClickListener markerListener;
        bool myLocationEnabled;

        internal GoogleMap() { Device.Current.Maps.Add(this); }

        public UiSettings UiSettings { get; } = new UiSettings();
        public CameraPosition CameraPosition { get; private set; } = new CameraPosition(new LatLng(0, 0), 2, 0, 0);
        public Projection Projection => new Projection(this);

        public bool MyLocationEnabled
        {
            get => myLocationEnabled;
            set
            {
                myLocationEnabled = value;
                var fix = Device.Current.LastLocation();
                if (value && fix != null) Device.Current.Loop.Post(() => LocationChanged(fix));
            }
        }

        public event EventHandler<CameraChangeEventArgs> CameraChange;
        public event EventHandler<MapClickEventArgs> MapClick;
        public event EventHandler<MarkerDragStartEventArgs> MarkerDragStart;
        public event EventHandler<MarkerDragEventArgs> MarkerDrag;
        public event EventHandler<MyLocationChangeEventArgs> MyLocationChange;

        public void SetOnMarkerClickListener(IOnMarkerClickListener listener) { markerListener = listener; }

        public Marker AddMarker(MarkerOptions options)
        {
            var m = new Marker(this, options);
            Markers.Add(m);
            Device.Current.Loop.MarkDirty();
            return m;
        }

        public Circle AddCircle(CircleOptions options)
        {
            var c = new Circle(this) { Center = options.center, Radius = options.radius };
            Circles.Add(c);
            Device.Current.Loop.MarkDirty();
            return c;
        }

        public void Clear() { Markers.Clear(); Circles.Clear(); Device.Current.Loop.MarkDirty(); }

        public void MoveCamera(CameraUpdate update)
        {
            CameraPosition = new CameraPosition(update.Target ?? CameraPosition.Target, update.Zoom ?? CameraPosition.Zoom, 0, 0);
            Device.Current.Loop.MarkDirty();
            CameraChange?.Invoke(this, new CameraChangeEventArgs());
        }

        public void AnimateCamera(CameraUpdate update) => Device.Current.Loop.Post(() => MoveCamera(update), 100);

        internal void LocationChanged(Android.Locations.Location location)
        {
            if (myLocationEnabled) MyLocationChange?.Invoke(this, new MyLocationChangeEventArgs(location));
        }

        /// <summary>The person taps a marker; unhandled, the map centres on it.</summary>
        internal void TapMarker(Marker marker)
        {
            bool handled = markerListener?.OnMarkerClick(marker) ?? false;
            if (!handled) MoveCamera(CameraUpdateFactory.NewLatLng(marker.Position));
        }

        internal void TapMap() => MapClick?.Invoke(this, new MapClickEventArgs());

        /// <summary>The person drags a draggable marker to a new position.</summary>
        internal bool DragMarker(Marker marker, LatLng to)
        {
            if (!marker.Draggable) return false;
            MarkerDragStart?.Invoke(this, new MarkerDragStartEventArgs(marker));
            marker.Position = to;
            MarkerDrag?.Invoke(this, new MarkerDragEventArgs(marker));
            return true;
        }

        internal string Describe() => "camera=" + CameraPosition.Target + " zoom=" + CameraPosition.Zoom;

        public interface IOnMarkerClickListener
        {
            bool OnMarkerClick(Marker marker);
        }

        public class CameraChangeEventArgs : EventArgs { }

        public class MapClickEventArgs : EventArgs { }

        public class MarkerDragStartEventArgs : EventArgs
        {
            public MarkerDragStartEventArgs(Marker marker) { Marker = marker; }
            public Marker Marker { get; }
        }

        public class MarkerDragEventArgs : EventArgs
        {
            public MarkerDragEventArgs(Marker marker) { Marker = marker; }
            public Marker Marker { get; }
        }

        public class MyLocationChangeEventArgs : EventArgs
        {
            public MyLocationChangeEventArgs(Android.Locations.Location location) { Location = location; }
            public Android.Locations.Location Location { get; }
        }
    }
}

namespace Android.Gms.Maps.Model
{
    public class LatLng : Java.Lang.Object
    {
        public LatLng(double latitude, double longitude) { Latitude = latitude; Longitude = longitude; }
        public double Latitude { get; }
        public double Longitude { get; }
        /// <summary>
        /// This prints (lat,lng) with up to five decimals and the invariant culture. The real
        /// LatLng prints lat/lng: (lat,lng) at full precision.
        /// </summary>
        public override string ToString() => string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:0.#####},{1:0.#####})", Latitude, Longitude);
    }

    public class LatLngBounds : Java.Lang.Object
    {
        public LatLngBounds(LatLng southwest, LatLng northeast) { Southwest = southwest; Northeast = northeast; }
        public LatLng Southwest { get; }
        public LatLng Northeast { get; }
        public LatLng Center => new LatLng((Southwest.Latitude + Northeast.Latitude) / 2, (Southwest.Longitude + Northeast.Longitude) / 2);

        public class Builder : Java.Lang.Object
        {
            readonly List<LatLng> points = new List<LatLng>();
            public Builder Include(LatLng point) { points.Add(point); return this; }
            public LatLngBounds Build()
            {
                if (points.Count == 0) throw new Java.Lang.IllegalStateException("no included points");
                // This takes the plain minimum and maximum longitude. The real builder picks the
                // shorter way round the globe, so points on both sides of the 180th meridian give
                // a different box there.
                return new LatLngBounds(new LatLng(points.Min(p => p.Latitude), points.Min(p => p.Longitude)), new LatLng(points.Max(p => p.Latitude), points.Max(p => p.Longitude)));
            }
        }
    }

    public class BitmapDescriptor : Java.Lang.Object
    {
        internal string Name;
    }

    public static class BitmapDescriptorFactory
    {
        public static BitmapDescriptor FromResource(int resourceId) => new BitmapDescriptor { Name = Device.Current.Res.Name(resourceId) };
    }

    public class MarkerOptions : Java.Lang.Object
    {
        internal string title;
        internal LatLng position;
        internal BitmapDescriptor icon;
        internal bool draggable;
        public MarkerOptions SetTitle(string value) { title = value; return this; }
        public MarkerOptions SetPosition(LatLng value) { position = value; return this; }
        public MarkerOptions SetIcon(BitmapDescriptor value) { icon = value; return this; }
        /// <summary>
        /// The anchor is ignored in this stub.
        /// </summary>
        public MarkerOptions Anchor(float u, float v) => this;
        public MarkerOptions Draggable(bool value) { draggable = value; return this; }
    }

    public class Marker : Java.Lang.Object
    {
        readonly Android.Gms.Maps.GoogleMap map;
        LatLng position;

        internal Marker(Android.Gms.Maps.GoogleMap map, MarkerOptions o)
        {
            this.map = map;
            Title = o.title;
            position = o.position;
            Draggable = o.draggable;
            Icon = o.icon?.Name;
        }

        internal string Icon;
        public string Title { get; set; }
        public bool Draggable { get; set; }
        public LatLng Position { get => position; set { position = value; Device.Current.Loop.MarkDirty(); } }
        public void Remove() { map.Markers.Remove(this); Device.Current.Loop.MarkDirty(); }
    }

    public class CircleOptions : Java.Lang.Object
    {
        internal LatLng center;
        internal double radius;
        public CircleOptions InvokeCenter(LatLng value) { center = value; return this; }
        public CircleOptions InvokeRadius(double value) { radius = value; return this; }
        /// <summary>
        /// Stroke and fill colours are ignored in this stub.
        /// </summary>
        public CircleOptions InvokeStrokeColor(int value) => this;
        public CircleOptions InvokeFillColor(int value) => this;
    }

    public class Circle : Java.Lang.Object
    {
        readonly Android.Gms.Maps.GoogleMap map;
        LatLng center;
        internal Circle(Android.Gms.Maps.GoogleMap map) { this.map = map; }
        public LatLng Center { get => center; set { center = value; Device.Current.Loop.MarkDirty(); } }
        public double Radius { get; set; }
        public void Remove() { map.Circles.Remove(this); Device.Current.Loop.MarkDirty(); }
    }
}
