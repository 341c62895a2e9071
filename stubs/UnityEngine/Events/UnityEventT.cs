// Plain stand-in for Unity's UnityEvent<T>, so that the module runs outside the engine.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public class UnityEvent<T>
    {
        private readonly List<Action<T>> listeners = new List<Action<T>>();

        public void AddListener(Action<T> listener)
        {
            listeners.Add(listener);
        }

        public void Invoke(T value)
        {
            foreach (Action<T> listener in listeners.ToArray())
                listener(value);
        }
    }
}
