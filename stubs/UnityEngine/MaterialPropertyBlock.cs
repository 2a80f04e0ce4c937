// Stand-in for the engine's MaterialPropertyBlock: shader values by property id.
using System.Collections.Generic;

namespace UnityEngine
{
    public class MaterialPropertyBlock
    {
        internal Dictionary<int, Vector4> vectors = new Dictionary<int, Vector4>();

        public void SetVector(int nameID, Vector4 value)
        {
            vectors[nameID] = value;
        }

        public Vector4 GetVector(int nameID)
        {
            return vectors.TryGetValue(nameID, out Vector4 value) ? value : default;
        }
    }
}
