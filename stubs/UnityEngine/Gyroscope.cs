// Stand-in for the engine's Gyroscope: the device's sensor, switched on and off.
namespace UnityEngine
{
    public class Gyroscope
    {
        public bool enabled { get; set; }
    }
}
