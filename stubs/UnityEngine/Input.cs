// Stand-in of the Unity engine's input (UnityEngine.Input): mouse, typed text and the location
// service, each a plain static member the host sets.
using System;
using System.Globalization;

namespace UnityEngine
{
    public static class Input
    {
        /// <summary>Pixels from the bottom-left corner, as in Unity.</summary>
        public static Vector3 mousePosition;
        /// <summary>Whether mouse button 0 is held.</summary>
        public static bool mouseButton0;
        /// <summary>Characters typed this frame; '\b' is backspace.</summary>
        public static string inputString = "";
        public static LocationService location = new LocationService(Environment.GetEnvironmentVariable("LOCATION_FIX"));

        public static bool GetMouseButton(int button)
        {
            return button == 0 && mouseButton0;
        }
    }

    public enum LocationServiceStatus
    {
        Stopped,
        Initializing,
        Running,
        Failed
    }

    public struct LocationInfo
    {
        public float latitude;
        public float longitude;
        public float altitude;
        public float horizontalAccuracy;
        public double timestamp;
    }

    /// <summary>
    /// Enabled when given a fix "LAT,LNG" (the LOCATION_FIX variable). Start makes it
    /// Initializing; the first read of that status moves it on to Running.
    /// </summary>
    public class LocationService
    {
        LocationServiceStatus current = LocationServiceStatus.Stopped;
        LocationInfo fix;

        public LocationService(string latLng)
        {
            if (string.IsNullOrEmpty(latLng))
                return;
            string[] parts = latLng.Split(',');
            fix.latitude = float.Parse(parts[0], CultureInfo.InvariantCulture);
            fix.longitude = float.Parse(parts[1], CultureInfo.InvariantCulture);
            fix.timestamp = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            isEnabledByUser = true;
        }

        public bool isEnabledByUser { get; private set; }

        public LocationInfo lastData
        {
            get { return fix; }
        }

        public LocationServiceStatus status
        {
            get
            {
                LocationServiceStatus s = current;
                if (s == LocationServiceStatus.Initializing)
                    current = LocationServiceStatus.Running;
                return s;
            }
        }

        public void Start(float desiredAccuracyInMeters, float updateDistanceInMeters)
        {
            if (isEnabledByUser)
                current = LocationServiceStatus.Initializing;
        }

        public void Stop()
        {
            current = LocationServiceStatus.Stopped;
        }
    }
}
