// Plain stand-in for the Unity player loop, so that the module runs outside the engine.
// Frame() runs one frame; PressKey, Click, Point and Type are what a player gives the engine:
// each is taken by the next frame, after the Start of what is new, as the engine's event system does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Player
    {
        private static List<KeyCode> pressedKeys = new List<KeyCode>();
        private static List<IEnumerator> endOfFrame = new List<IEnumerator>();
        private static List<Action> input = new List<Action>();

        public static void Frame()
        {
            Input.keysDown = pressedKeys;
            pressedKeys = new List<KeyCode>();
            GameObject root = SceneManager.root;
            MonoBehaviour[] behaviours = root == null ? new MonoBehaviour[0] : root.GetComponentsInChildren<MonoBehaviour>();
            foreach (MonoBehaviour behaviour in behaviours.Where(Runs))
            {
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    Object.Call(behaviour, "Start");
                }
            }
            List<Action> given = input;
            input = new List<Action>();
            given.ForEach(action => action());
            foreach (MonoBehaviour behaviour in behaviours.Where(Runs))
                Object.Call(behaviour, "Update");
            // Each pending coroutine steps once at the end of the frame it last yielded in,
            // whatever it yielded. Unity instead resumes a null yield after the next frame's
            // Update and honors waits.
            List<IEnumerator> routines = endOfFrame;
            endOfFrame = new List<IEnumerator>();
            foreach (IEnumerator routine in routines)
                StartCoroutine(routine);
            Input.keysDown = new List<KeyCode>();
            SceneManager.EndOfFrame();
        }

        public static void PressKey(KeyCode key)
        {
            pressedKeys.Add(key);
        }

        public static bool Click(GameObject target)
        {
            Button button = target.GetComponent<Button>();
            Toggle toggle = target.GetComponent<Toggle>();
            if (!target.activeInHierarchy)
                return false;
            if (button != null && button.enabled)
                input.Add(button.onClick.Invoke);
            else if (toggle != null && toggle.enabled)
                input.Add(() => toggle.isOn = !toggle.isOn || toggle.group != null);
            else
                return false;
            return true;
        }

        public static bool Point(GameObject target)
        {
            List<IPointerEnterHandler> handlers = target.components.OfType<IPointerEnterHandler>().ToList();
            if (!target.activeInHierarchy || handlers.Count == 0)
                return false;
            input.Add(() => handlers.ForEach(handler => handler.OnPointerEnter(new PointerEventData())));
            return true;
        }

        public static bool Type(GameObject target, string text)
        {
            InputField field = target.GetComponent<InputField>();
            if (field == null || !target.activeInHierarchy)
                return false;
            input.Add(() =>
            {
                field.Select();
                field.text = text;
            });
            return true;
        }

        private static bool Runs(MonoBehaviour behaviour)
        {
            return !behaviour.destroyed && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
        }

        internal static void Awaken(GameObject target)
        {
            if (!target.activeInHierarchy)
                return;
            foreach (MonoBehaviour behaviour in target.GetComponentsInChildren<MonoBehaviour>())
            {
                if (!behaviour.awoken)
                {
                    behaviour.awoken = true;
                    Object.Call(behaviour, "Awake");
                }
            }
        }

        internal static void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                endOfFrame.Add(routine);
        }
    }
}
