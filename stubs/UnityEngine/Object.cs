// Stand-in for the engine's Object: names, destruction, and copies of whole hierarchies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        public static implicit operator bool(Object obj)
        {
            return !IsNull(obj);
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = IsNull(a);
            bool bNull = IsNull(b);
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        private static bool IsNull(Object obj)
        {
            return ReferenceEquals(obj, null) || obj.destroyed;
        }

        public static void Destroy(Object obj)
        {
            EngineLoop.QueueDestroy(obj);
        }

        public static void DestroyImmediate(Object obj)
        {
            EngineLoop.DestroyNow(obj);
        }

        /// <summary>
        /// An original that is neither a GameObject nor a Component, such as a Texture, fails here
        /// on a null gameObject; the engine clones such assets.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            var copies = new Dictionary<Object, Object>();
            foreach (GameObject go in source.Hierarchy(true))
            {
                copies[go] = (Object)go.MemberwiseClone();
                foreach (Component component in go.components)
                {
                    // MemberwiseClone copies every field, serialized or not, and only Object
                    // references and lists are remapped later, so fields like dictionaries stay
                    // shared with the original; the engine copies serialized fields only.
                    var copy = (Component)component.MemberwiseClone();
                    if (copy is MonoBehaviour behaviour)
                    {
                        behaviour.awoken = behaviour.started = behaviour.live = false;
                    }
                    copies[component] = copy;
                }
            }
            foreach (Object copy in copies.Values)
            {
                PointAtCopies(copy, copies);
            }
            var root = (GameObject)copies[source];
            root.name = source.name + "(Clone)";
            root.transform.parentTransform = null;
            root.transform.SetParent(parent, false);
            return (T)copies[original];
        }

        private static void PointAtCopies(Object copy, Dictionary<Object, Object> copies)
        {
            for (Type type = copy.GetType(); type != typeof(Object); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = field.GetValue(copy);
                    if (value is Object obj && copies.TryGetValue(obj, out Object mapped))
                    {
                        field.SetValue(copy, mapped);
                    }
                    else if (value is IList list)
                    {
                        IList mappedList = list is Array array ? (IList)array.Clone() : (IList)Activator.CreateInstance(list.GetType(), list);
                        for (int i = 0; i < mappedList.Count; i++)
                        {
                            if (mappedList[i] is Object item && copies.TryGetValue(item, out Object mappedItem))
                            {
                                mappedList[i] = mappedItem;
                            }
                        }
                        field.SetValue(copy, mappedList);
                    }
                }
            }
        }
    }
}
