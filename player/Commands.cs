// Stand-in for the Unity player's input and screen: the text commands (one a line) and their results.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Player
{
    public static class Commands
    {
        /// <summary>
        /// Numbers are parsed and printed with the invariant culture, so "0.5" means the same on
        /// every machine.
        /// </summary>
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        /// <summary>Runs one command line; false when the player should stop (quit).</summary>
        public static bool Run(string line)
        {
            // A '#' starts a comment only at the start of the line or after whitespace. So "a#b"
            // stays intact, while "click Btn # note" drops the note.
            int hash = line.IndexOf('#');
            if (hash == 0 || (hash > 0 && char.IsWhiteSpace(line[hash - 1]))) line = line.Substring(0, hash);
            line = line.Trim();
            if (line.Length == 0) return true;
            Console.WriteLine("> " + line);
            // Splits into at most two parts: the command word and the untouched remainder, which
            // single-argument commands use whole.
            string[] parts = line.Split((char[])null, 2, StringSplitOptions.RemoveEmptyEntries);
            string cmd = parts[0].ToLowerInvariant(), rest = parts.Length > 1 ? parts[1].Trim() : "";
            string[] words = rest.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            try
            {
                // wait, show and tree return before Host.Frame. Commands that act on the scene
                // break out of the switch, so one frame runs after them.
                switch (cmd)
                {
                    case "quit": return false;
                    case "wait": Host.Wait(float.Parse(rest, Inv)); return true;
                    case "show": Show(Need(rest)); return true;
                    case "tree": Tree(); return true;
                    case "scene": SceneManager.LoadScene(rest); break;
                    case "click": Host.Click(Need(rest)); break;
                    case "down": Host.PointerDown(Need(rest)); break;
                    case "up": Host.PointerUp(Need(rest)); break;
                    case "send": Send(Need(words[0]), words[1], words.Length > 2 ? string.Join(" ", words.Skip(2)) : null); break;
                    case "set": SetValue(Need(words[0]), rest.Substring(words[0].Length).Trim()); break;
                    case "key": Host.PressKey(Enum.Parse<KeyCode>(rest, true)); break;
                    case "focus": Focus(bool.Parse(rest)); break;
                    case "touch": Host.Touch(Need(words[0]), Need(words[1])); break;
                    case "gui": Host.GuiClick(rest); break;
                    case "field": Host.SetGuiField(int.Parse(words[0], Inv), rest.Substring(words[0].Length).Trim()); break;
                    default: throw new ArgumentException("unknown command: " + cmd);
                }
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException || e is KeyNotFoundException)
            {
                Console.WriteLine("error: " + e.Message);
                return true;
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            Host.Frame();
            return true;
        }

        /// <summary>
        /// A missing object raises KeyNotFoundException, which Run reports as an error line.
        /// </summary>
        static GameObject Need(string obj) => Find(obj) ?? throw new KeyNotFoundException("no object " + obj);

        /// <summary>Every object of the live scene (DontDestroyOnLoad ones too), parents before children.</summary>
        public static IEnumerable<GameObject> All()
        {
            // Roots are pushed in reverse so the first root pops first. Children are pushed in
            // reverse below for the same reason, which gives parent-before-child order.
            var stack = new Stack<Transform>(Host.Roots().Select(g => g.transform).Reverse());
            while (stack.Count > 0)
            {
                Transform t = stack.Pop();
                // Objects destroyed after being pushed compare equal to null and are skipped.
                if (t == null) continue;
                yield return t.gameObject;
                var kids = new List<Transform>();
                foreach (Transform c in t) kids.Add(c);
                for (int i = kids.Count - 1; i >= 0; i--) stack.Push(kids[i]);
            }
        }

        /// <summary>OBJ: a name, or a path of names from any object ("Canvas/Panel/Button", "Panel/Button"); the first active match, else any.</summary>
        public static GameObject Find(string obj)
        {
            string[] names = obj.Split('/');
            var found = new List<GameObject>();
            foreach (GameObject go in All())
            {
                // The first name may match an object at any depth. Each further name must be a
                // direct child, looked up with Transform.Find.
                if (go.name != names[0]) continue;
                Transform t = go.transform;
                for (int i = 1; i < names.Length && t != null; i++) t = t.Find(names[i]);
                if (t != null) found.Add(t.gameObject);
            }
            // Example: two "Text" objects match, the first hidden and the second shown; the shown
            // one is returned even though it was found later.
            return found.FirstOrDefault(g => g.activeInHierarchy) ?? found.FirstOrDefault();
        }

        static void Send(GameObject go, string method, string arg)
        {
            // Scripts may not deliver PayResult; that call is left to the billing side.
            if (method == "PayResult") throw new ArgumentException("PayResult is the billing SDK's answer, not the player's");
            if (arg == null) { go.SendMessage(method); return; }
            // The argument type is taken from the first component method of that name with one
            // parameter. When there is none, the text is sent as a string.
            MethodInfo m = go.GetComponents<MonoBehaviour>()
                .Select(b => b.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
                .FirstOrDefault(x => x != null && x.GetParameters().Length == 1);
            Type type = m?.GetParameters()[0].ParameterType ?? typeof(string);
            // Enums parse ignoring case. Other types go through Convert.ChangeType, so "3" becomes
            // 3 for an int parameter.
            object value = type.IsEnum ? Enum.Parse(type, arg, true)
                : type == typeof(string) || type == typeof(object) ? arg
                : System.Convert.ChangeType(arg, type, Inv);
            go.SendMessage(method, value);
        }

        static void SetValue(GameObject go, string value)
        {
            // Components are checked in the order Toggle, Slider, Text. An object that has both a
            // Toggle and a Text gets its isOn set, not its text.
            if (go.GetComponent<Toggle>() is Toggle toggle) toggle.isOn = bool.Parse(value);
            else if (go.GetComponent<Slider>() is Slider slider) slider.value = float.Parse(value, Inv);
            else if (go.GetComponent<Text>() is Text text) text.text = value;
            else throw new ArgumentException(go.name + " has no Text, Toggle or Slider");
        }

        static void Focus(bool focus)
        {
            // ToList takes a snapshot first, because the handlers may create or destroy objects
            // while the loop runs.
            foreach (GameObject go in All().Where(g => g.activeInHierarchy).ToList())
                go.SendMessage("OnApplicationFocus", focus, SendMessageOptions.DontRequireReceiver);
        }

        static string Path(Transform t) => t.parent == null ? t.name : Path(t.parent) + "/" + t.name;

        /// <summary>
        /// Prints up to two decimals with trailing zeros dropped: 1.234 prints "1.23" and 2f prints
        /// "2".
        /// </summary>
        static string F(float f) => f.ToString("0.##", Inv);

        /// <summary>One object's state: active, position, scale; text, alpha and fill (when not 1), sprite, texture, isOn, value when present.</summary>
        public static string State(GameObject go)
        {
            Transform t = go.transform;
            var s = new StringBuilder();
            s.Append(" active=").Append(go.activeInHierarchy ? "true" : "false");
            // UI objects report anchoredPosition and other objects report world position; only x
            // and y are printed.
            Vector3 p = t is RectTransform r ? (Vector3)r.anchoredPosition : t.position;
            s.Append(" pos=(").Append(F(p.x)).Append(',').Append(F(p.y)).Append(')');
            Vector3 k = t.localScale;
            s.Append(" scale=(").Append(F(k.x)).Append(',').Append(F(k.y)).Append(')');
            if (go.GetComponent<Text>() is Text text) s.Append(" text=\"").Append(text.text).Append('"');
            // Alpha is printed only when it differs from 1, so fully opaque graphics add nothing.
            if (go.GetComponent<Graphic>() is Graphic g && g.color.a != 1f) s.Append(" alpha=").Append(F(g.color.a));
            if (go.GetComponent<Image>() is Image img)
            {
                if (img.fillAmount != 1f) s.Append(" fill=").Append(F(img.fillAmount));
                if (img.sprite != null) s.Append(" sprite=").Append(img.sprite.name);
            }
            if (go.GetComponent<RawImage>() is RawImage raw && raw.texture != null) s.Append(" texture=").Append(raw.texture.width).Append('x').Append(raw.texture.height);
            if (go.GetComponent<SpriteRenderer>() is SpriteRenderer sr && sr.sprite != null) s.Append(" sprite=").Append(sr.sprite.name);
            if (go.GetComponent<Toggle>() is Toggle toggle) s.Append(" isOn=").Append(toggle.isOn ? "true" : "false");
            if (go.GetComponent<Slider>() is Slider slider) s.Append(" value=").Append(F(slider.value));
            return s.ToString();
        }

        static void Show(GameObject go) => Console.WriteLine(Path(go.transform) + State(go));

        static void Tree()
        {
            Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
            foreach (GameObject go in All())
            {
                // Only objects active in the hierarchy are listed, so children of an inactive
                // object are skipped too. The indent is two spaces per parent.
                if (!go.activeInHierarchy) continue;
                int depth = 0;
                for (Transform p = go.transform.parent; p != null; p = p.parent) depth++;
                Console.WriteLine(new string(' ', 2 * depth) + go.name + State(go));
            }
            foreach (string area in Host.GuiTextAreas) Console.WriteLine("gui text area:\n" + area);
        }
    }
}
