/*
 * Reads one text command per line and turns it into input for the running scripts: a simulated
 * single touch, button clicks, SendMessage calls, object moves, a sound switch or a dump of an
 * object's state. Start builds the scenes through SceneLayout and runs one frame; each input
 * command then runs one frame, and wait runs many. The pending touch lives in phase, position and
 * delta. Touch sets them, and Frame hands them to EngineHost.touches and then advances the touch
 * to Stationary or clears it.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// The host's input side: runs one command a line, feeding the scripts the player's first touch,
    /// button clicks and animation events, and runs frames between them.
    /// </summary>
    public static class Shell
    {
        /// <summary>
        /// Set by Application.quitting; Program's read loop stops once it is true.
        /// </summary>
        public static bool quit;

        /// <summary>
        /// null means no finger is down, so Frame reports no touches.
        /// </summary>
        static TouchPhase? phase;
        static Vector2 position, delta;

        public static void Start(string scene, string language, string prefsPath)
        {
            quit = false;
            phase = null;
            // Unhooking first keeps a single Quit handler if Start runs more than once.
            Application.quitting -= Quit;
            Application.quitting += Quit;
            // Enum.Parse is case-sensitive here, so only korean and english parse and any other
            // spelling throws.
            SceneLayout.Start(scene, (DataMgr.SelectedLanguage)Enum.Parse(typeof(DataMgr.SelectedLanguage), language), prefsPath);
            Frame();
        }

        static void Quit() { quit = true; }

        public static void Run(string line)
        {
            int hash = line.IndexOf('#');
            // Everything from '#' on is a comment; a null separator array splits on whitespace and
            // drops empty entries, so a blank or comment-only line does nothing.
            string[] w = (hash < 0 ? line : line.Substring(0, hash)).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0) return;
            switch (w[0])
            {
                // A missing argument throws IndexOutOfRangeException and a non-number throws
                // FormatException; Program prints either and reads on.
                case "down": Touch(TouchPhase.Began, Number(w[1]), Number(w[2])); break;
                case "move": Touch(TouchPhase.Moved, Number(w[1]), Number(w[2])); break;
                // up ends the touch where it last was, so its delta is zero.
                case "up": Touch(TouchPhase.Ended, position.x, position.y); break;
                case "tap":
                    Touch(TouchPhase.Began, Number(w[1]), Number(w[2]));
                    Touch(TouchPhase.Ended, position.x, position.y);
                    break;
                case "wait":
                    // round(seconds / frameTime) frames run: with a frame time of 0.02 s, wait 0.5
                    // runs 25 frames, and anything under half a frame runs none.
                    for (int i = (int)Math.Round(Number(w[1]) / EngineHost.frameTime); i > 0; i--) Frame();
                    break;
                case "click": Click(Named(w[1])); break;
                case "event":
                    int n;
                    // A fourth word that parses as an int is sent as an int, any other word as a
                    // string, and a missing one as null.
                    object arg = w.Length < 4 ? null : int.TryParse(w[3], out n) ? (object)n : w[3];
                    Named(w[1]).SendMessage(w[2], arg);
                    Frame();
                    break;
                case "place":
                    Named(w[1]).transform.position = new Vector3(Number(w[2]), Number(w[3]), Number(w[4]));
                    Frame();
                    break;
                case "sound":
                    // Any word but on turns sound effects off; no frame runs.
                    SoundEffectMgr.instance.soundEffectOnFlag = w[1] == "on";
                    break;
                case "show": Console.WriteLine(Describe(Named(w[1]))); break;
                default: throw new ArgumentException("unknown command: " + w[0]);
            }
        }

        static void Touch(TouchPhase newPhase, float x, float y)
        {
            var at = new Vector2(x, y);
            // A new touch starts with zero delta; a later phase gets the move since the last
            // position.
            delta = newPhase == TouchPhase.Began ? Vector2.zero : at - position;
            position = at;
            phase = newPhase;
            Frame();
        }

        // A touch that stays down is Stationary in the frames after it began or moved.
        static void Frame()
        {
            EngineHost.touches = phase == null ? null : new[] { new Touch { position = position, deltaPosition = delta, phase = phase.Value } };
            EngineHost.Frame();
            // An ended or cancelled touch is reported for one frame and then gone; delta is
            // cleared so each move is reported only once.
            phase = phase == TouchPhase.Ended || phase == TouchPhase.Canceled || phase == null ? (TouchPhase?)null : TouchPhase.Stationary;
            delta = Vector2.zero;
        }

        static void Click(GameObject go)
        {
            Button button = go.GetComponent<Button>();
            // The first failing check, in the order no Button, inactive in the hierarchy, not
            // interactable, is printed, and no frame runs.
            if (button == null || !go.activeInHierarchy || !button.interactable)
            {
                Console.WriteLine("[click] " + go.name + " refused: " + (button == null ? "no button" : !go.activeInHierarchy ? "inactive" : "not interactable"));
                return;
            }
            button.onClick.Invoke();
            Frame();
        }

        static GameObject Named(string name)
        {
            // Inactive objects are searched too; with duplicate names the first one found is used.
            foreach (GameObject go in UnityEngine.Object.FindObjectsOfType<GameObject>(true)) if (go.name == name) return go;
            throw new ArgumentException("no object named " + name);
        }

        /// <summary>
        /// Invariant culture makes 1.5 parse the same under any system locale.
        /// </summary>
        static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

        /// <summary>What a player would see of the object: whether it is shown, where, and each
        /// component's public state.</summary>
        public static string Describe(GameObject go)
        {
            var sb = new StringBuilder();
            sb.Append(go.name).Append(" active=").Append(go.activeSelf).Append(" position=").Append(go.transform.position)
              .Append(" rotation=").Append(go.transform.eulerAngles);
            // The screen point is skipped when there is no main camera or the object is that
            // camera.
            if (Camera.main != null && go != Camera.main.gameObject)
            {
                Vector3 p = Camera.main.WorldToScreenPoint(go.transform.position);
                sb.Append(" screen=").Append(new Vector2(p.x, p.y));
            }
            foreach (Component c in go.GetComponents<Component>())
            {
                if (c is Transform) continue;
                sb.Append("\n  ").Append(c.GetType().Name).Append(':');
                // Walks from the component's own type up to, but not including, Component, taking
                // only the members each type declares, so none is listed twice and Object's
                // members such as name are left out.
                for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                {
                    foreach (MemberInfo m in t.GetMembers(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                    {
                        object value;
                        if (m is FieldInfo f) value = f.GetValue(c);
                        else if (m is PropertyInfo p && p.GetIndexParameters().Length == 0) value = p.GetValue(c);
                        else continue;
                        string text = Format(value);
                        // Members whose value Format cannot render are left out.
                        if (text != null) sb.Append(' ').Append(m.Name).Append('=').Append(text);
                    }
                }
            }
            return sb.ToString();
        }

        static string Format(object value)
        {
            // Unity's == overload makes a destroyed object equal null, so it also prints as none.
            if (value == null || value is UnityEngine.Object o && o == null) return "none";
            if (value is string s) return "\"" + s + "\"";
            // At most three decimals with trailing zeros dropped: 0.12345 prints 0.123 and 2
            // prints 2.
            if (value is float f) return f.ToString("0.###", CultureInfo.InvariantCulture);
            if (value is bool || value is int || value is Enum || value is Vector3 || value is Color || value is UnityEngine.Object) return value.ToString();
            if (value is IEnumerable list)
            {
                var items = new StringBuilder("[");
                // The builder holds only "[" before the first item, so the separator goes before
                // every item but the first.
                foreach (object item in list) items.Append(items.Length > 1 ? ", " : "").Append(Format(item));
                return items.Append(']').ToString();
            }
            // Any other type, Vector2 among them, gives null and is omitted.
            return null;
        }
    }
}
