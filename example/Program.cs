// Does the engine's part over the game's scripts: reads commands on standard input, one a line
// (new, add, set, show, call, frame, key, touch; see README.md).
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

// Reaches private and static members as well as public instance ones; FlattenHierarchy adds public
// and protected statics declared on base classes.
const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy;
// Game scripts come first, so Class matches a game type before an engine type with the same simple
// name.
Type[] types = typeof(Player).Assembly.GetTypes().Concat(typeof(GameObject).Assembly.GetTypes()).ToArray();
string line;
while ((line = Console.ReadLine()) != null)
{
    // Splits a line into words: a quoted run becomes one word without its quotes, a # and the rest
    // of the line are dropped, and anything else splits on white space. For example, set
    // shop.Text.text "Buy now" # label gives set, shop.Text.text and Buy now.
    string[] w = Regex.Matches(line, "\"([^\"]*)\"|(#.*)|\\S+").Where(m => !m.Groups[2].Success)
        .Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToArray();
    // A failing command prints its error, and the loop goes on with the next line.
    try
    {
        switch (w.FirstOrDefault())
        {
            // A blank or comment-only line leaves no words, so FirstOrDefault gives null and
            // nothing happens.
            case null: break;
            // The constructor enters the object in GameObject.all, so it need not be kept here;
            // without a third word the tag is null.
            case "new": new GameObject(w[1]) { tag = w.ElementAtOrDefault(2) }; break;
            case "add": Obj(w[1]).AddComponent(Class(w[2])); break;
            // At the root the target is a component, or null for a static member, never a list, so
            // Set hands back that same root and its result can be dropped.
            case "set": { var (o, t, p) = Root(w[1]); Set(o, t, p, 0, w[2]); break; }
            case "show":
                {
                    var (v, t, p) = Root(w[1]);
                    // Each step looks the name up on the runtime type of the value before it; a
                    // null before the last name makes the next lookup fail with an error.
                    foreach (string m in p) { v = Get(v, t, m); t = v?.GetType(); }
                    // A Text prints its text, any other sequence except a string prints its items
                    // joined by a comma and space (an int array of 1 and 2 prints 1, 2), and null
                    // prints null.
                    Console.WriteLine(v is Text text ? text.text : v is IEnumerable e and not string ? string.Join(", ", e.Cast<object>()) : v ?? "null");
                    break;
                }
            case "call":
                {
                    string[] n = w[1].Split('.');
                    // One word calls a static method of that class; Obj.Class calls an instance
                    // method on that component.
                    object target = n.Length > 1 ? Comp(n[0], n[1]) : null;
                    // Takes the first method with this name and as many parameters as words
                    // follow, so overloads of equal length are chosen by reflection order.
                    MethodInfo mi = (target?.GetType() ?? Class(n[0])).GetMethods(All).FirstOrDefault(m => m.Name == w[2] && m.GetParameters().Length == w.Length - 3)
                        ?? throw new Exception("not found: method " + w[2]);
                    // Each word is converted to its parameter's type by Value; an exception thrown
                    // inside arrives wrapped, and the catch below prints its inner message.
                    object r = mi.Invoke(target, mi.GetParameters().Select((p, i) => Value(w[i + 3], p.ParameterType)).ToArray());
                    if (mi.ReturnType != typeof(void)) Console.WriteLine(r ?? "null");
                    break;
                }
            // With no count one step runs; zero or a negative count runs none.
            case "frame": for (int i = w.Length > 1 ? int.Parse(w[1]) : 1; i > 0; i--) Engine.Step(); break;
            // Engine.Step clears the key at the end of the step, so it lasts for the next frame
            // only.
            case "key": Input.anyKey = true; break;
            // The x delta is parsed with the invariant culture, so 1.5 works and 1,5 fails; the
            // touch is also cleared after the next step.
            case "touch": Input.touches = new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(float.Parse(w[1], CultureInfo.InvariantCulture), 0) } }; break;
            default: throw new Exception("not found: command " + w[0]);
        }
    }
    catch (Exception e) { Console.WriteLine((e.InnerException ?? e).Message); }
}

// FindLast makes the newest object of a name win over older ones.
GameObject Obj(string name) => GameObject.all.FindLast(o => o.name == name) ?? throw new Exception("not found: object " + name);
Type Class(string name) => types.FirstOrDefault(t => t.Name == name) ?? throw new Exception("not found: class " + name);
// The class word must equal the component's own type name; a base class name finds nothing.
Component Comp(string name, string cls) => Obj(name).GetComponent(cls) ?? throw new Exception("not found: " + cls + " on " + name);

(object, Type, string[]) Root(string path)
{
    string[] p = path.Split('.');
    // A first word that names no object is taken as a class whose static members follow, so
    // Player.gold reads the static unless some object is named Player.
    if (!GameObject.all.Exists(o => o.name == p[0])) return (null, Class(p[0]), p[1..]);
    Component c = Comp(p[0], p[1]);
    return (c, c.GetType(), p[2..]);
}

// A field wins over a property of the same name.
MemberInfo Member(Type t, string name) => (MemberInfo)t.GetField(name, All) ?? t.GetProperty(name, All) ?? throw new Exception("not found: " + t.Name + "." + name);

object Get(object o, Type t, string name)
{
    // Inside a list the name is an index, and an index past the end reads as null instead of
    // failing, which lets Set grow the list.
    if (o is IList list) { int i = int.Parse(name); return i < list.Count ? list[i] : null; }
    MemberInfo m = Member(t, name);
    return m is FieldInfo f ? f.GetValue(o) : ((PropertyInfo)m).GetValue(o);
}

// Sets p[i..] below o and gives back o, or the grown array that takes its place.
object Set(object o, Type t, string[] p, int i, string value)
{
    MemberInfo m = o is IList ? null : Member(t, p[i]);
    // Arrays use their element type, other lists use object, and anything else uses the member's
    // declared type.
    Type type = o is Array a ? a.GetType().GetElementType() : o is IList ? typeof(object)
        : m is FieldInfo fi ? fi.FieldType : ((PropertyInfo)m).PropertyType;
    // The old value is kept so the code below can tell whether anything must be written back.
    object old = Get(o, t, p[i]), cur = old, v;
    if (i == p.Length - 1) v = Value(value, type);
    else
    {
        // A missing step is created: an empty array, or a new instance of a serializable type;
        // anything else cannot be built and the command fails.
        cur ??= type.IsArray ? Array.CreateInstance(type.GetElementType(), 0) : type.IsSerializable ? Activator.CreateInstance(type) : throw new Exception("not set: " + p[i]);
        v = Set(cur, cur.GetType(), p, i + 1, value);
    }
    // A reference object changed in place is already reachable and needs no write. A struct
    // arrives boxed as a copy, so for Obj.Transform.localPosition.x the changed Vector3 must still
    // be stored back into localPosition.
    if (ReferenceEquals(v, old) && !(v is ValueType)) return o;
    if (o is IList list)
    {
        int k = int.Parse(p[i]);
        // An index past an array's end builds a longer copy: a length-2 array set at index 4
        // becomes length 5, with slots 2 and 3 left at their defaults.
        if (o is Array arr && k >= arr.Length)
        {
            Array grown = Array.CreateInstance(type, k + 1);
            arr.CopyTo(grown, 0);
            o = list = grown;
        }
        while (list.Count <= k) list.Add(null);
        list[k] = v;
    }
    else if (m is FieldInfo f) f.SetValue(o, v);
    else ((PropertyInfo)m).SetValue(o, v);
    return o;
}

// @Obj gives that object and @Obj.Class its component; a name with more dots is looked up whole as
// an object name. Enums parse by member name, an object-typed target takes the raw text, and the
// rest convert with the invariant culture, so 0.5 becomes 0.5f for a float.
object Value(string v, Type t) =>
    v.StartsWith('@') ? (v[1..].Split('.') is [var n, var c] ? Comp(n, c) : Obj(v[1..]))
    : t.IsEnum ? Enum.Parse(t, v)
    : t == typeof(object) ? v
    : Convert.ChangeType(v, t, CultureInfo.InvariantCulture);
