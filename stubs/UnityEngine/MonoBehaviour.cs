// Stand-in for the engine's MonoBehaviour: scripts whose messages the loop sends by name.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;
        internal bool live;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return EngineLoop.StartCoroutine(this, routine);
        }

        internal void Wake()
        {
            if (!awoken && !destroyed && gameObject.activeInHierarchy)
            {
                EngineLoop.Register(this);
                EngineLoop.Send(this, "Awake");
                awoken = true;
            }
            Refresh();
        }

        internal void Refresh()
        {
            bool shouldLive = awoken && !destroyed && enabled && gameObject.activeInHierarchy;
            if (shouldLive != live)
            {
                live = shouldLive;
                EngineLoop.Send(this, live ? "OnEnable" : "OnDisable");
            }
        }
    }
}
