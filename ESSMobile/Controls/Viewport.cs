/*
 * Holds a mutable float position (X, Y) and a radius.
 */
namespace ESSMobile.Controls
{
    struct Viewport
    {
        public float X { get; set; }
        public float Y { get; set; }
        public float Radius { get; set; }
    }
}
