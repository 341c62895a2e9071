// Plain stand-in for Unity's UnityEvent, so that the module runs outside the engine.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        private readonly List<Action> listeners = new List<Action>();

        public void AddListener(Action listener)
        {
            listeners.Add(listener);
        }

        public void Invoke()
        {
            foreach (Action listener in listeners.ToArray())
                listener();
        }
    }
}
