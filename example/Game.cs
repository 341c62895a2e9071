using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Synthesis.Example
{
    /// <summary>
    /// Plays the engine's and the player's part: loads the game data, lays out the scene,
    /// feeds clicks, pointer and keys, runs a frame and prints the screen.
    /// </summary>
    public class Game
    {
        public const string SceneName = "Synthesis";

        public static string ShippedData { get { return Path.Combine(AppContext.BaseDirectory, "Data", "synthesis.json"); } }

        private readonly List<GameObject> elements = new List<GameObject>();

        public Game(string dataPath)
        {
            GameData data = new GameData(dataPath);
            SceneManager.AddScene(SceneName, () => new SynthesisScene(data).Build());
            SceneManager.LoadScene(SceneName);
        }

        /// <summary>
        /// Runs one command: click N, hover N, type N TEXT or key NAME; then a frame, and returns the screen.
        /// </summary>
        public string Command(string line)
        {
            string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            string verb = words.Length > 0 ? words[0] : "";
            if (verb == "key" && words.Length == 2 && Enum.TryParse(words[1], out KeyCode key))
            {
                Player.PressKey(key);
                return Frame();
            }
            if (words.Length < 2 || !int.TryParse(words[1], out int number) || !(verb == "click" || verb == "hover" || (verb == "type" && words.Length == 3)))
                return "Not a command: " + line + " (click N, hover N, type N TEXT, key NAME, quit)\n";
            GameObject target = number >= 1 && number <= elements.Count ? elements[number - 1] : null;
            bool done = target != null && (verb == "click" ? Player.Click(target) : verb == "hover" ? Player.Point(target) : Player.Type(target, words[2]));
            return done ? Frame() : "No element [" + number + "] to " + verb + ".\n";
        }

        /// <summary>
        /// Runs a frame, and the first frame of a scene that it loads, and returns the screen.
        /// </summary>
        public string Frame()
        {
            GameObject[] roots = SceneManager.GetActiveScene().GetRootGameObjects();
            Player.Frame();
            if (!roots.SequenceEqual(SceneManager.GetActiveScene().GetRootGameObjects()))
                Player.Frame();
            StringBuilder screen = new StringBuilder();
            elements.Clear();
            foreach (GameObject root in SceneManager.GetActiveScene().GetRootGameObjects())
                Print(root, 0, screen);
            return screen.ToString();
        }

        private void Print(GameObject target, int depth, StringBuilder screen)
        {
            if (!target.activeSelf)
                return;
            Text text = target.GetComponent<Text>();
            InputField input = target.GetComponent<InputField>();
            Image image = target.GetComponent<Image>();
            Toggle toggle = target.GetComponent<Toggle>();
            Button button = target.GetComponent<Button>();
            bool interactive = (button != null && button.enabled) || (toggle != null && toggle.enabled) || input != null || target.GetComponent<IPointerEnterHandler>() != null;
            string line = target.name;
            if (text != null && text.enabled && text.text != "")
                line += ": " + text.text;
            if (input != null)
                line += ": [" + input.text + "]";
            if (toggle != null && toggle.enabled)
                line += toggle.isOn ? " (on)" : " (off)";
            if (image != null && image.enabled && image.fillAmount < 1)
                line += " " + Math.Round(image.fillAmount * 100) + "%";
            if (interactive)
            {
                elements.Add(target);
                line = "[" + elements.Count + "] " + line;
            }
            MonoBehaviour behaviour = target.GetComponent<MonoBehaviour>();
            bool section = behaviour != null && behaviour.GetType().Assembly == typeof(Item).Assembly;
            bool shown = interactive || line != target.name || (image != null && image.enabled);
            StringBuilder children = new StringBuilder();
            foreach (Transform child in Enumerable.Range(0, target.transform.childCount).Select(target.transform.GetChild).ToList())
                Print(child.gameObject, shown || section ? depth + 1 : depth, children);
            if (shown || (section && children.Length > 0))
                screen.Append(new string(' ', depth * 2)).AppendLine(line);
            screen.Append(children);
        }
    }
}
