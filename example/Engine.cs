// The engine's part for the example and the tests: builds scene objects as a scene file holds them,
// runs Start and Update each frame, routes presses to handlers and prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public partial class Scene : IDisposable
{
    /// <summary>
    /// Every object Make builds; Find falls back to it for inactive objects and Dispose destroys
    /// it.
    /// </summary>
    readonly List<GameObject> built = new List<GameObject>();
    /// <summary>
    /// Objects Load switches on; taking one out after Make keeps it inactive, as BuildWorkshop does
    /// with its warning icon.
    /// </summary>
    readonly List<GameObject> toActivate = new List<GameObject>();
    /// <summary>
    /// HashSet.Add is false for a behaviour already present, so each behaviour gets Start at most
    /// once.
    /// </summary>
    readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

    // Builds an object inactive; it is activated with the rest of the scene unless inactive is asked.
    GameObject Make(string name, Transform parent = null, bool active = true)
    {
        var go = new GameObject(name, typeof(RectTransform));
        go.SetActive(false);
        if (parent != null) go.transform.SetParent(parent, false);
        built.Add(go);
        if (active) toActivate.Add(go);
        return go;
    }

    T Make<T>(string name, Transform parent = null, bool active = true) where T : Component
    {
        return Make(name, parent, active).AddComponent<T>();
    }

    /// <summary>
    /// Kept out of built and toActivate, so Load never switches it on; MakeAssets keeps these in
    /// static fields shared by every Scene.
    /// </summary>
    static T Prefab<T>(string name) where T : Component
    {
        var go = new GameObject(name);
        go.SetActive(false);
        return go.AddComponent<T>();
    }

    static T Asset<T>(string name) where T : Object, new()
    {
        return new T { name = name };
    }

    Text MakeText(string name, Transform parent, string text = "")
    {
        var t = Make<Text>(name, parent);
        t.text = text;
        return t;
    }

    void Load()
    {
        // Activation comes first, so the first RunFrame can send Start and then Update to the
        // whole built scene.
        foreach (var go in toActivate) go.SetActive(true);
        RunFrame();
    }

    // A scene object by name: an active one first, else one the scene holds inactive (a panel not shown yet).
    public GameObject Find(string name)
    {
        // Active objects come first in the Concat, so they win over an inactive one of the same
        // name; x && skips destroyed objects, and null means no match.
        return ((GameObject[])Object.FindObjectsOfType(typeof(GameObject))).Concat(built).FirstOrDefault(x => x && x.name == name);
    }

    public T Get<T>(string name)
    {
        return Find(name).GetComponent<T>();
    }

    public void RunFrame()
    {
        var behaviours = (MonoBehaviour[])Object.FindObjectsOfType(typeof(MonoBehaviour));
        // The lazy Where calls started.Add as it goes, so only behaviours new since the last frame
        // get Start, all before any Update; behaviours made during this frame wait for the next.
        foreach (var b in behaviours.Where(x => started.Add(x))) Message(b, "Start");
        // Checked after the Start pass, so a behaviour that a Start destroyed or deactivated gets
        // no Update.
        foreach (var b in behaviours.Where(x => x && x.gameObject.activeInHierarchy)) Message(b, "Update");
    }

    static void Message(object target, string name)
    {
        var type = target.GetType();
        MethodInfo method = null;
        // Climbs from the runtime type towards MonoBehaviour and stops at the first type that
        // itself declares a parameterless method of that name, private included, so a subclass's
        // Start hides its base's.
        for (; method == null && type != typeof(MonoBehaviour); type = type.BaseType)
        {
            method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
        }
        if (method == null) return;
        // Rethrows the handler's own exception rather than the reflection wrapper, so Program
        // prints e.g. NullReferenceException.
        try { method.Invoke(target, null); }
        catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
    }

    public void Dispose()
    {
        foreach (var go in built.Concat((GameObject[])Object.FindObjectsOfType(typeof(GameObject))).ToList()) Object.Destroy(go);
    }

    // A press: "<object> <method> [args]"; an argument is an int, a float, true/false,
    // a scene object's name or a parenthesized press whose result it passes.
    public object Press(string line)
    {
        return Run(Tokens(line.Trim()));
    }

    static List<string> Tokens(string line)
    {
        var tokens = new List<string>();
        int depth = 0, start = 0;
        // One step past the end acts as a space that flushes the last token; spaces inside
        // parentheses do not split, so "A B (C D)" gives A, B and (C D).
        for (int i = 0; i <= line.Length; i++)
        {
            char c = i < line.Length ? line[i] : ' ';
            if (c == '(') depth++;
            if (c == ')') depth--;
            if (c == ' ' && depth == 0)
            {
                // Repeated spaces give no empty tokens; a token whose parenthesis never closes is
                // never flushed, so "A B (C" gives only A and B.
                if (i > start) tokens.Add(line.Substring(start, i - start));
                start = i + 1;
            }
        }
        return tokens;
    }

    object Run(List<string> tokens)
    {
        if (tokens.Count < 2) throw new PressException("a press is: <object> <method> [args]");
        var go = Find(tokens[0]) ?? throw new PressException("no such object: " + tokens[0]);
        var args = tokens.Skip(2).ToList();
        // Each argument gets a Lazy that strips its outer parentheses and runs the rest as a
        // press; only arguments starting with '(' read it, and it runs once however many overloads
        // try it.
        var inner = args.Select(arg => new Lazy<object>(() => Run(Tokens(arg.Substring(1, arg.Length - 2))))).ToList();
        foreach (var component in go.GetComponents<Component>())
        {
            foreach (var method in component.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
                .Where(m => m.Name == tokens[1] && m.GetParameters().Length == args.Count))
            {
                var values = new object[args.Count];
                // All stops at the first argument that fails to convert; the first method, across
                // the object's components, whose arguments all convert is the one invoked.
                if (!method.GetParameters().Select((p, i) => TryConvert(args[i], inner[i], p.ParameterType, out values[i])).All(ok => ok)) continue;
                try { return method.Invoke(component, values); }
                catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
            }
        }
        throw new PressException("no such method: " + tokens[0] + " " + tokens[1] + " with " + args.Count + " argument(s)");
    }

    bool TryConvert(string arg, Lazy<object> inner, Type type, out object value)
    {
        value = null;
        if (arg.StartsWith("("))
        {
            // A nested press's result fits a parameter of its type, and null fits any parameter.
            value = inner.Value;
            return value == null || type.IsInstanceOfType(value);
        }
        // Each parse is tried only for its own parameter type; a string parameter takes any
        // argument as written, a scene object's name included.
        if (type == typeof(int) && int.TryParse(arg, out var i)) { value = i; return true; }
        if (type == typeof(float) && float.TryParse(arg, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var f)) { value = f; return true; }
        if (type == typeof(bool) && bool.TryParse(arg, out var b)) { value = b; return true; }
        if (type == typeof(string)) { value = arg; return true; }
        var go = Find(arg);
        if (go == null) return false;
        // A GameObject parameter gets the named object, a Component parameter that object's first
        // component of its type, e.g. Wolf's BoxCollider2D for a Collider2D; other types fail.
        value = type == typeof(GameObject) ? go : typeof(Component).IsAssignableFrom(type) ? (object)go.GetComponents<Component>().FirstOrDefault(type.IsInstanceOfType) : null;
        return value != null;
    }

    public string Screen()
    {
        var screen = new StringBuilder();
        var message = (GameMessage)Object.FindObjectOfType(typeof(GameMessage));
        foreach (Text text in Object.FindObjectsOfType(typeof(Text)))
        {
            if (message == null || text != message.text) screen.AppendLine(text.name + ": " + text.text);
        }
        foreach (Button button in Object.FindObjectsOfType(typeof(Button)))
        {
            screen.AppendLine(button.name + (button.interactable ? " [on]" : " [off]"));
        }
        foreach (Container container in Object.FindObjectsOfType(typeof(Container)))
        {
            if (container.slots.Count == 0) continue;
            // E.g. "PawnerInventory: Gown x1 (Pawner), Ring x1 (Pawner)"; an item without an owner
            // shows (nobody).
            screen.AppendLine(container.name + ":" + string.Join(",", container.slots.Select(x => " " + x.name + " x" + x.count + " (" + (x.owner == null ? "nobody" : x.owner.name) + ")")));
        }
        var map = (Map)Object.FindObjectOfType(typeof(Map));
        if (map != null && map.transform.childCount > 0)
        {
            // A map point holds its icon background, then the holder of its icon (as MakeIconHolders builds them).
            var shown = map.transform.GetChild(0);
            // A child counts only with an IMapPoint and an active icon background; each lists its
            // icon names and its local position to at most two decimals, e.g. -300,100.
            var points = shown.Cast<Transform>().Where(x => x.GetComponent<IMapPoint>() != null && x.GetChild(0).gameObject.activeSelf);
            screen.AppendLine("map: " + shown.name + ":" + string.Join(",", points.Select(x => " " + x.name
                + " (" + string.Join(" ", x.GetChild(1).Cast<Transform>().Select(icon => icon.name)) + ") at "
                + x.localPosition.x.ToString("0.##", CultureInfo.InvariantCulture) + "," + x.localPosition.y.ToString("0.##", CultureInfo.InvariantCulture))));
        }
        screen.AppendLine("money: " + Character.controlledCharacter.money);
        screen.AppendLine("message: " + (message == null ? "" : message.text.text));
        return screen.ToString();
    }

    public static string Describe(object result)
    {
        // null gives null, which Program prints as no line; a Unity object gives its name.
        if (result == null || result is Object) return result == null ? null : ((Object)result).name;
        var fields = result.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public);
        // With no public instance fields, as for an int or a bool, ToString is used; otherwise
        // each field prints as name=value.
        if (fields.Length == 0) return result.ToString();
        return string.Join(" ", fields.Select(f => f.Name + "=" + f.GetValue(result)));
    }
}

public class PressException : Exception
{
    public PressException(string message) : base(message) { }
}
