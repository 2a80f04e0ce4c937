// Stand-in for the engine's player loop, driven by the host: Start, Update, coroutines, LateUpdate,
// end of frame and destruction, one frame a call, with posted async work run on the loop's thread.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public static class EngineLoop
    {
        private static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<Object> toDestroy = new List<Object>();
        private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        private static readonly LoopSynchronizationContext context = new LoopSynchronizationContext();

        public static bool Busy => coroutines.Count > 0 || context.Pending;

        public static void RunFrame()
        {
            SynchronizationContext.SetSynchronizationContext(context);
            Time.frameCount++;
            Time.time += Time.deltaTime;
            context.RunPosted();
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                if (behaviour.live && !behaviour.started)
                {
                    behaviour.started = true;
                    if (Send(behaviour, "Start") is IEnumerator routine)
                    {
                        behaviour.StartCoroutine(routine);
                    }
                }
            }
            // Only Update and LateUpdate are sent; Unity also calls FixedUpdate on a fixed
            // timestep, which this loop never does.
            SendToAll("Update");
            StepCoroutines(false);
            SendToAll("LateUpdate");
            StepCoroutines(true);
            foreach (Object obj in toDestroy.ToArray())
            {
                DestroyNow(obj);
            }
            toDestroy.Clear();
        }

        public static void RunUntilIdle(double maxSeconds = 60)
        {
            Stopwatch clock = Stopwatch.StartNew();
            do
            {
                RunFrame();
                if (coroutines.Count == 0 && context.Pending)
                {
                    context.WaitForPost(5);
                }
            }
            while (Busy && clock.Elapsed.TotalSeconds < maxSeconds);
        }

        internal static void Register(MonoBehaviour behaviour)
        {
            behaviours.Add(behaviour);
        }

        internal static object Send(MonoBehaviour target, string message, params object[] args)
        {
            Type type = target.GetType();
            if (!messages.TryGetValue((type, message), out MethodInfo method))
            {
                for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == message && m.GetParameters().Length == args.Length);
                }
                messages[(type, message)] = method;
            }
            try
            {
                return method?.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        private static void SendToAll(string message)
        {
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                if (behaviour.live && behaviour.started)
                {
                    Send(behaviour, message);
                }
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var coroutine = new Coroutine(owner, routine);
            coroutines.Add(coroutine);
            Advance(coroutine);
            return coroutine;
        }

        private static void StepCoroutines(bool endOfFrame)
        {
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (coroutine.owner.destroyed || !coroutine.owner.gameObject.activeInHierarchy)
                {
                    coroutine.done = true;
                }
                else if (endOfFrame ? coroutine.wait is WaitForEndOfFrame : IsReady(coroutine))
                {
                    Advance(coroutine);
                }
                if (coroutine.done)
                {
                    coroutines.Remove(coroutine);
                }
            }
        }

        private static bool IsReady(Coroutine coroutine)
        {
            switch (coroutine.wait)
            {
                case WaitForEndOfFrame _:
                    return false;
                case WaitForSeconds _:
                    return Time.time >= coroutine.resumeAt;
                case Coroutine other:
                    return other.done;
                case AsyncOperation operation:
                    return operation.isDone;
                default:
                    return coroutine.frame < Time.frameCount;
            }
        }

        private static void Advance(Coroutine coroutine)
        {
            while (coroutine.stack.Count > 0)
            {
                IEnumerator top = coroutine.stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    break;
                }
                if (!moved)
                {
                    coroutine.stack.Pop();
                    continue;
                }
                if (top.Current is IEnumerator nested)
                {
                    coroutine.stack.Push(nested);
                    continue;
                }
                coroutine.wait = top.Current;
                coroutine.frame = Time.frameCount;
                coroutine.resumeAt = Time.time + (top.Current is WaitForSeconds seconds ? seconds.seconds : 0f);
                return;
            }
            coroutine.done = true;
        }

        internal static void QueueDestroy(Object obj)
        {
            toDestroy.Add(obj);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null)
            {
                return;
            }
            if (obj is GameObject go)
            {
                go.transform.parent?.children.Remove(go.transform);
                foreach (GameObject part in go.Hierarchy(true).ToArray())
                {
                    foreach (Component component in part.components.ToArray())
                    {
                        DestroyNow(component);
                    }
                    part.destroyed = true;
                }
                return;
            }
            if (obj is MonoBehaviour behaviour)
            {
                behaviour.enabled = false;
                if (behaviour.awoken)
                {
                    Send(behaviour, "OnDestroy");
                }
                behaviours.Remove(behaviour);
            }
            obj.destroyed = true;
            (obj as Component)?.gameObject.components.Remove((Component)obj);
        }
    }
}
