// The console host: the stand-in for the phone's screen and touch screen. It loads the first scene,
// then reads one command a line from standard input; each command also runs one frame (1/30 s).
//
//   screen                      print the screen (below)
//   tap [n]                     n touches on the game world, one a frame (Input.touchCount/GetTouch)
//   click <name or path>        press a UI Button that screen lists (onClick), or click a world object (OnMouseDown)
//   type <name or path> <text>  set the text of a Text (this name cannot hold a space)
//   key <KeyCode>               one frame with that key down (e.g. Escape)
//   wait <seconds>              run that much game time, 30 frames a second
//   focus on|off                off: OnApplicationFocus(false), OnApplicationPause(true); on: Pause(false), Focus(true)
//   quit                        OnApplicationQuit, then the run ends (so does the end of input)
//
// A name matches an object's name, or a path "Parent/Child" (a full path as printed by screen works);
// only active scene objects match. When several match, one with the component the command needs wins
// (for click, a Button that screen lists first), then the first created. A name that matches nothing
// prints "! no active object: <name>" and runs no frame.
// Empty lines and lines starting with # are skipped. `screen` prints before its frame runs.
//
// Standard output is the screen alone (Debug goes to standard error). `screen` prints:
//   === screen ===
//   [Canvas] <path>                   each enabled Canvas on an active object, in creation order, that shows a
//                                     Text or Button (an empty one, or one under a disabled Canvas, draws nothing)
//     text <path>: <text>             its active, enabled Texts (line breaks shown as \n)
//     button <path> (on|off)          its active Buttons whose own Image (if any) is enabled; on = interactable and enabled
//   [GUI]                             only if OnGUI drew labels
//     label <text>
//   === end ===
// Other lines: "! no active object: <name>", "! not interactable: <path>" (a Button that is off, or
// that screen does not list), "! unknown key: <key>", "! unknown command: <line>"; the game's own
// prints (Application.OpenURL: "Opening URL: <url>").
using System;
using System.Globalization;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class ConsoleHost
    {
        /// <summary>Loads the scene, runs the commands from standard input, and ends the process.</summary>
        public static void Run(int firstScene = 0)
        {
            SceneManager.LoadNow(firstScene, false);
            string line;
            while (!Engine.quitRequested && (line = Console.ReadLine()) != null)
            {
                try
                {
                    Command(line.Trim());
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
                Console.Out.Flush();
            }
            Engine.Broadcast("OnApplicationQuit", null, false, false);
            Console.Out.Flush();
            Environment.Exit(0);
        }

        private static void Command(string line)
        {
            if (line.Length == 0 || line.StartsWith("#"))
            {
                return;
            }
            string[] parts = line.Split(new[] { ' ' }, 2);
            string arg = parts.Length > 1 ? parts[1].Trim() : "";
            switch (parts[0])
            {
                case "screen":
                    PrintScreen();
                    Engine.RunFrame();
                    break;
                case "tap":
                    int n = arg.Length > 0 ? int.Parse(arg, CultureInfo.InvariantCulture) : 1;
                    for (int i = 0; i < n && !Engine.quitRequested; i++)
                    {
                        Input.Tap();
                        Engine.RunFrame();
                    }
                    break;
                case "click":
                    Click(arg);
                    break;
                case "type":
                    TypeText(arg);
                    break;
                case "key":
                    KeyCode key;
                    if (!Enum.TryParse(arg, true, out key))
                    {
                        Console.WriteLine("! unknown key: " + arg);
                        break;
                    }
                    Input.Press(key);
                    Engine.RunFrame();
                    break;
                case "wait":
                    int frames = Math.Max(1, (int)Math.Round(double.Parse(arg, CultureInfo.InvariantCulture) * 30));
                    for (int i = 0; i < frames && !Engine.quitRequested; i++)
                    {
                        Engine.RunFrame();
                    }
                    break;
                case "focus":
                    bool focus = arg == "on";
                    if (!focus)
                    {
                        Engine.Broadcast("OnApplicationFocus", false, true, false);
                    }
                    Engine.Broadcast("OnApplicationPause", !focus, true, false);
                    if (focus)
                    {
                        Engine.Broadcast("OnApplicationFocus", true, true, false);
                    }
                    Engine.RunFrame();
                    break;
                case "quit":
                    Engine.quitRequested = true;
                    break;
                default:
                    Console.WriteLine("! unknown command: " + line);
                    break;
            }
        }

        /// <summary>The active scene object the name or path means (preferring one with component T).</summary>
        private static GameObject Resolve<T>(string name)
        {
            GameObject first = null, found = null;
            foreach (GameObject go in Engine.LiveObjects())
            {
                if (Engine.PathOf(go) == name || Engine.MatchesPath(go, name))
                {
                    if (go.GetComponent<T>() != null)
                    {
                        var button = go.GetComponent<Button>();
                        if (button == null || Listed(button))
                        {
                            return go;
                        }
                        found = found ?? go;
                    }
                    first = first ?? go;
                }
            }
            if (first == null)
            {
                Console.WriteLine("! no active object: " + name);
            }
            return found ?? first;
        }

        private static void Click(string name)
        {
            GameObject go = Resolve<Button>(name);
            if (go == null)
            {
                return;
            }
            var button = go.GetComponent<Button>();
            if (button != null)
            {
                if (button.interactable && button.enabled && Listed(button))
                {
                    EventSystem.pointerOverUI = true;
                    EventSystem.current.SetSelectedGameObject(go);
                    button.onClick.Invoke();
                    EventSystem.pointerOverUI = false;
                }
                else
                {
                    Console.WriteLine("! not interactable: " + Engine.PathOf(go));
                }
            }
            else if (!(go.transform is RectTransform))
            {
                go.SendMessage("OnMouseDown", null, SendMessageOptions.DontRequireReceiver);
            }
            Engine.RunFrame();
        }

        private static void TypeText(string arg)
        {
            int space = arg.IndexOf(' ');
            string name = space < 0 ? arg : arg.Substring(0, space);
            GameObject go = Resolve<Text>(name);
            if (go == null)
            {
                return;
            }
            var text = go.GetComponent<Text>();
            if (text != null)
            {
                text.text = space < 0 ? "" : arg.Substring(space + 1);
            }
            Engine.RunFrame();
        }

        private static void PrintScreen()
        {
            Console.WriteLine("=== screen ===");
            foreach (GameObject go in Engine.LiveObjects())
            {
                var canvas = go.GetComponent<Canvas>();
                if (canvas != null && Drawn(canvas))
                {
                    var lines = new System.Collections.Generic.List<string>();
                    PrintTree(go, true, lines);
                    if (lines.Count > 0)
                    {
                        Console.WriteLine("[Canvas] " + Engine.PathOf(go));
                        lines.ForEach(Console.WriteLine);
                    }
                }
            }
            GUI.labels.Clear();
            foreach (MonoBehaviour mb in Engine.behaviours.ToArray())
            {
                if (mb.isActiveAndEnabled && mb.awoken)
                {
                    Engine.Call(mb, "OnGUI", null, false);
                }
            }
            if (GUI.labels.Count > 0)
            {
                Console.WriteLine("[GUI]");
                foreach (string label in GUI.labels)
                {
                    Console.WriteLine("  label " + OneLine(label));
                }
            }
            Console.WriteLine("=== end ===");
        }

        private static void PrintTree(GameObject go, bool isCanvasRoot, System.Collections.Generic.List<string> lines)
        {
            if (!go.activeInHierarchy || (!isCanvasRoot && go.GetComponent<Canvas>() != null))
            {
                return;
            }
            var button = go.GetComponent<Button>();
            if (button != null && Shown(button))
            {
                lines.Add("  button " + Engine.PathOf(go) + (button.interactable && button.enabled ? " (on)" : " (off)"));
            }
            var text = go.GetComponent<Text>();
            if (text != null && text.enabled)
            {
                lines.Add("  text " + Engine.PathOf(go) + ": " + OneLine(text.text));
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                PrintTree(child.gameObject, false, lines);
            }
        }

        /// <summary>A Button is seen and hit through its own Image: with that Image disabled it is not there.</summary>
        private static bool Shown(Button button)
        {
            var image = button.GetComponent<Image>();
            return image == null || image.enabled;
        }

        /// <summary>A Button that screen lists: its Canvas draws and its own Image is on.</summary>
        private static bool Listed(Button button)
        {
            return Shown(button) && Drawn(button.GetComponentInParent<Canvas>());
        }

        /// <summary>A Canvas draws while it and the Canvas around it (if any) are enabled; screen and click both go by it.</summary>
        private static bool Drawn(Canvas canvas)
        {
            var above = canvas == null || canvas.transform.parent == null ? null : canvas.transform.parent.GetComponentInParent<Canvas>();
            return canvas != null && canvas.enabled && (above == null || above.enabled);
        }

        private static string OneLine(string s) { return (s ?? "").Replace("\r", "").Replace("\n", "\\n"); }
    }
}
