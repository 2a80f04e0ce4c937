// Stand-in for the engine's Rect: an axis-aligned rectangle.
using System.Globalization;

namespace UnityEngine
{
    public struct Rect
    {
        private float rx;
        private float ry;
        private float rw;
        private float rh;

        public Rect(float x, float y, float width, float height)
        {
            rx = x;
            ry = y;
            rw = width;
            rh = height;
        }

        public float x { get => rx; set => rx = value; }
        public float y { get => ry; set => ry = value; }
        public float width { get => rw; set => rw = value; }
        public float height { get => rh; set => rh = value; }

        public float xMin => rx;
        public float yMin => ry;
        public float xMax => rx + rw;
        public float yMax => ry + rh;

        public Vector2 position
        {
            get => new Vector2(rx, ry);
            set { rx = value.x; ry = value.y; }
        }

        public Vector2 size
        {
            get => new Vector2(rw, rh);
            set { rw = value.x; rh = value.y; }
        }

        /// <summary>
        /// Prints bare numbers, such as (0.00, 0.00, 10.00, 5.00), where the engine labels them x:,
        /// y:, width: and height:.
        /// </summary>
        public override string ToString()
        {
            CultureInfo c = CultureInfo.InvariantCulture;
            return "(" + rx.ToString("F2", c) + ", " + ry.ToString("F2", c) + ", " + rw.ToString("F2", c) + ", " + rh.ToString("F2", c) + ")";
        }
    }
}
