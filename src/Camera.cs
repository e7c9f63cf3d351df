/*
 * Immutable value type holding one camera's longitude and latitude as floats, set by the
 * constructor and read through getter-only properties.
 */
using System.Windows.Forms;

namespace CamerasBoxOptimizer
{
    public struct Camera
    {
        private float _longitude;
        private float _latitude;

        public Camera(float longitude, float latitude)
        {
            _longitude = longitude;
            _latitude = latitude;
        }

        public float Longitude { get { return _longitude; } }
        public float Latitude { get { return _latitude; } }
    }
}
