// Plain stand-in for Unity's UnityEngine.Object, so that the module runs outside the engine:
// Instantiate copies serialized fields as Unity's serializer does; Destroy takes an object away.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static T Instantiate<T>(T original) where T : Object
        {
            Object copy = ScriptableObject.CreateInstance(original.GetType());
            // Unity adds (Clone) to a copy's name, but this stub keeps the original name.
            copy.name = original.name;
            CopyFields(original, copy, null);
            return (T)copy;
        }

        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            Dictionary<object, object> copies = new Dictionary<object, object>();
            GameObject copy = CloneTree(original, parent, copies);
            foreach (KeyValuePair<object, object> pair in copies)
            {
                if (pair.Key is Component)
                    CopyFields(pair.Key, pair.Value, copies);
            }
            Player.Awaken(copy);
            return copy;
        }

        public static void Destroy(Object obj)
        {
            // Unlike Unity, where a destroyed object compares equal to null, == here compares
            // references only.
            if (obj == null)
                return;
            // Unity destroys at the end of the frame, but this stub marks and detaches the object
            // at once.
            obj.destroyed = true;
            if (obj is GameObject gameObject)
                gameObject.transform.SetParent(null);
            if (obj is Component component)
                component.gameObject.components.Remove(component);
        }

        private static GameObject CloneTree(GameObject original, Transform parent, Dictionary<object, object> copies)
        {
            GameObject copy = new GameObject(original.name);
            copy.active = original.active;
            copies[original] = copy;
            copies[original.transform] = copy.transform;
            for (int i = 1; i < original.components.Count; i++)
                copies[original.components[i]] = copy.AddComponent(original.components[i].GetType());
            copy.transform.SetParent(parent);
            foreach (Transform child in original.transform.children)
                CloneTree(child.gameObject, copy.transform, copies);
            return copy;
        }

        private static void CopyFields(object from, object to, Dictionary<object, object> copies)
        {
            for (Type type = from.GetType(); type != typeof(Object); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Unlike Unity's serializer, this copies NonSerialized public fields, and it
                    // shares arrays and serializable class instances with the original instead of
                    // copying them.
                    if ((field.IsPublic || field.IsDefined(typeof(SerializeField))) && !typeof(Delegate).IsAssignableFrom(field.FieldType))
                        field.SetValue(to, CopyValue(field.GetValue(from), copies));
                }
            }
        }

        private static object CopyValue(object value, Dictionary<object, object> copies)
        {
            if (value is IList list && value.GetType().IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object element in list)
                    copy.Add(CopyValue(element, copies));
                return copy;
            }
            if (value != null && copies != null && copies.TryGetValue(value, out object mapped))
                return mapped;
            return value;
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        internal static void Call(object target, string method)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo info = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                if (info != null)
                {
                    try
                    {
                        info.Invoke(target, null);
                    }
                    catch (TargetInvocationException e)
                    {
                        ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                    }
                    return;
                }
            }
        }
    }
}
