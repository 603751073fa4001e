// The host's part: the user's actions from an input file, done once the home screen has opened (or the
// loading screen waits at its start-tutorial button), one line after the other, as the device gives
// them to the game: taps on the screen, typed text, the back key, time passing, and a print of what
// the screen shows. Lines:
//   tap PATH          taps the active object whose hierarchy path ends with PATH (the top-most one;
//                     PATH#N: the N-th of them in the order they are drawn)
//   type PATH TEXT    puts TEXT into the InputField at PATH and ends the edit, as the keyboard does
//   drag PATH DX DY   drags the object at PATH by DX, DY screen points, in one move
//   hold PATH SECONDS a finger kept down on the object for that much game time, then lifted
//   back              the device's back key, down for one frame
//   wait SECONDS      lets that much game time pass (unscaled: it passes while the game is paused)
//   screen            prints each active view (uFrame's and the battle's own), in layer order, with
//                     its view model's values, its active texts and the paths of its active buttons;
//                     then the texts and buttons outside every view (the system popups, the loading
//                     screen's)
//   # ...             a comment
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Player
{
    public sealed class Script
    {
        readonly Queue<string> m_Lines;
        float m_WaitUntil;
        Func<bool> m_Lift;

        public Script(string path)
        {
            m_Lines = new Queue<string>(File.ReadAllLines(path).Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith("#")));
        }

        /// <summary>Does the next line once the one before is done; false when every line is done.</summary>
        public bool Step()
        {
            if (Time.unscaledTime < m_WaitUntil) return true;
            if (m_Lift != null)
            {
                m_Lift();
                m_Lift = null;
            }
            if (m_Lines.Count == 0) return false;
            var line = m_Lines.Dequeue();
            Debug.Log("Player: " + line);
            var parts = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            switch (parts[0])
            {
                case "tap":
                    var target = Find(parts[1]);
                    if (target == null) Debug.Log("Player: nothing to tap at " + parts[1]);
                    else if (!EventSystem.Tap(target)) Debug.Log("Player: the tap at " + parts[1] + " is not taken");
                    break;
                case "drag":
                    var dragged = Find(parts[1]);
                    var by = parts.Length > 2 ? parts[2].Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray() : new float[0];
                    if (dragged == null) Debug.Log("Player: nothing to drag at " + parts[1]);
                    else EventSystem.Drag(dragged, new Vector2(by.ElementAtOrDefault(0), by.ElementAtOrDefault(1)));
                    break;
                case "hold":
                    var held = Find(parts[1]);
                    m_Lift = EventSystem.Press(held);
                    if (m_Lift == null) Debug.Log("Player: nothing to hold at " + parts[1]);
                    else m_WaitUntil = Time.unscaledTime + float.Parse(parts[2], CultureInfo.InvariantCulture);
                    break;
                case "type":
                    var input = Find(parts[1])?.GetComponent<InputField>();
                    if (input == null) { Debug.Log("Player: no input field at " + parts[1]); break; }
                    input.ActivateInputField();
                    input.text = parts.Length > 2 ? parts[2] : "";
                    input.DeactivateInputField();
                    break;
                case "back":
                    Input.PressKey(KeyCode.Escape);
                    break;
                case "wait":
                    m_WaitUntil = Time.unscaledTime + float.Parse(parts[1], CultureInfo.InvariantCulture);
                    break;
                case "screen":
                    Console.WriteLine(Screen());
                    break;
                default:
                    Debug.LogWarning("Player: unknown line: " + line);
                    break;
            }
            return true;
        }

        /// <summary>The active objects, each before its children, in the order they are drawn.</summary>
        static IEnumerable<GameObject> Drawn()
        {
            var roots = UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.parent == null);
            return roots.SelectMany(r => Below(r.gameObject));
        }

        /// <summary>The object and its children while active; one scaled to nothing is not drawn.</summary>
        static IEnumerable<GameObject> Below(GameObject go)
        {
            if (!go.activeInHierarchy || go.transform.localScale == Vector3.zero) yield break;
            // A hidden layer stays active, its CanvasGroup clear and letting taps through: nothing of it is drawn.
            if (go.GetComponent<CanvasGroup>() is CanvasGroup group && group.alpha == 0 && !group.blocksRaycasts) yield break;
            yield return go;
            for (int i = 0; i < go.transform.childCount; i++)
                foreach (var child in Below(go.transform.GetChild(i).gameObject))
                    yield return child;
        }

        /// <summary>The object's path by names, a copy named as its original.</summary>
        static string PathOf(Transform t, Transform top = null)
        {
            var path = Name(t);
            for (var p = t.parent; p != null && p != top; p = p.parent) path = Name(p) + "/" + path;
            return path;
        }

        static string Name(Transform t) { return t.name.Replace("(Clone)", ""); }

        /// <summary>
        /// The top-most active object whose path ends with the given one; PATH#N is the N-th of them
        /// in the order they are drawn (the centre banner of three is Banner#2).
        /// </summary>
        static GameObject Find(string path)
        {
            int hash = path.LastIndexOf('#'), nth = 0;
            if (hash > 0 && int.TryParse(path.Substring(hash + 1), out nth)) path = path.Substring(0, hash);
            var found = Drawn().Where(go =>
            {
                var full = PathOf(go.transform);
                return full == path || full.EndsWith("/" + path, StringComparison.Ordinal);
            }).ToList();
            return nth > 0 ? found.ElementAtOrDefault(nth - 1) : found.LastOrDefault();
        }

        static string Screen()
        {
            var text = new StringBuilder("==== screen ====\n");
            foreach (var view in Drawn().SelectMany(Views).Where(v => v.isActiveAndEnabled))
            {
                text.Append(view.GetType().Name).Append('\n');
                var values = view is ViewBase uframe ? (uframe.ViewModelObject != null ? Values(uframe.ViewModelObject) : null)
                    : ((Core.MVVM.ViewBase)view).ViewModel != null ? BattleValues(((Core.MVVM.ViewBase)view).ViewModel) : null;
                foreach (var (name, value) in values ?? Enumerable.Empty<(string, string)>())
                    text.Append("  ").Append(name).Append(" = ").Append(value).Append('\n');
                // The texts and buttons of the view itself; a view inside it prints its own.
                foreach (var go in Below(view.gameObject).Where(go => Owner(go) == view))
                    Shown(text, go, view.transform.parent);
            }
            // Texts and buttons that no view holds (the loading screen's, a cut scene's).
            var outside = new StringBuilder();
            foreach (var go in Drawn().Where(go => Owner(go) == null))
                Shown(outside, go, null);
            if (outside.Length > 0) text.Append("(outside views)\n").Append(outside);
            return text.Append("================").ToString();
        }

        static void Shown(StringBuilder text, GameObject go, Transform top)
        {
            var shown = go.GetComponent<Text>()?.text ?? go.GetComponent<TMPro.TMP_Text>()?.text;
            if (!string.IsNullOrEmpty(shown) && go.GetComponent<Graphic>() is Graphic g && g.enabled)
                text.Append("  text ").Append(PathOf(go.transform, top)).Append(": ").Append(shown.Replace("\n", " / ")).Append('\n');
            if (go.GetComponent<Button>() is Button b && b.enabled)
                text.Append("  button ").Append(PathOf(go.transform, top)).Append('\n');
        }

        /// <summary>The views of an object: uFrame's, and the battle's own (Core.MVVM).</summary>
        static IEnumerable<MonoBehaviour> Views(GameObject go)
        {
            return go.GetComponents<MonoBehaviour>().Where(c => c is ViewBase || c is Core.MVVM.ViewBase);
        }

        static MonoBehaviour Owner(GameObject go)
        {
            for (var t = go.transform; t != null; t = t.parent)
                if (Views(t.gameObject).FirstOrDefault() is MonoBehaviour v) return v;
            return null;
        }

        /// <summary>A battle view model's values: its tick and state, its PropertyChange fields, and collections by count.</summary>
        static IEnumerable<(string, string)> BattleValues(Core.MVVM.ViewModel model)
        {
            foreach (var name in new[] { "Tick", "IsRunning" })
                if (model.GetType().GetProperty(name) is System.Reflection.PropertyInfo p)
                    yield return (name, Show(p.GetValue(model)));
            foreach (var f in model.GetType().GetFields().OrderBy(f => f.Name, StringComparer.Ordinal))
            {
                var type = f.FieldType;
                if (!type.IsGenericType) continue;
                if (type.GetGenericTypeDefinition() == typeof(Core.MVVM.PropertyChange<>) && f.Name.EndsWith("Property") && f.GetValue(model) is object property)
                    yield return (f.Name.Substring(0, f.Name.Length - "Property".Length), Show(type.GetProperty("Value").GetValue(property)));
                else if (type.GetGenericTypeDefinition() == typeof(Core.MVVM.ModelCollection<>))
                    yield return (f.Name, "[" + ((f.GetValue(model) as ICollection)?.Count ?? 0) + "]");
            }
        }

        /// <summary>The view model's properties: values, and collections by count.</summary>
        static IEnumerable<(string, string)> Values(ViewModel model)
        {
            foreach (var p in model.GetType().GetProperties().Where(p => p.GetIndexParameters().Length == 0).OrderBy(p => p.Name, StringComparer.Ordinal))
            {
                var type = p.PropertyType;
                if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(P<>) && p.Name.EndsWith("Property"))
                {
                    var value = type.GetProperty("Value").GetValue(p.GetValue(model));
                    yield return (p.Name.Substring(0, p.Name.Length - "Property".Length), Show(value));
                }
                else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(ModelCollection<>))
                {
                    yield return (p.Name, "[" + ((p.GetValue(model) as ICollection)?.Count ?? 0) + "]");
                }
            }
        }

        static string Show(object value)
        {
            if (value == null) return "null";
            if (value is string s) return "\"" + s + "\"";
            if (value is ICollection c) return "[" + c.Count + "]";
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }
}
