// Stand-in for the engine's LineRenderer: keeps the property block its material is drawn with.
using System.Collections.Generic;

namespace UnityEngine
{
    public class LineRenderer : Component
    {
        private Dictionary<int, Vector4> vectors = new Dictionary<int, Vector4>();

        public void GetPropertyBlock(MaterialPropertyBlock properties)
        {
            properties.vectors = new Dictionary<int, Vector4>(vectors);
        }

        public void SetPropertyBlock(MaterialPropertyBlock properties)
        {
            vectors = new Dictionary<int, Vector4>(properties.vectors);
        }
    }
}
