using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Helpers for the scene builders: named objects with components, and the inspector's part,
/// which fills each serialized field the builder left empty as a loaded scene would have it:
/// blank placeholder art and objects for engine types, the scene's own instance for the game's
/// components, empty arrays and strings.
/// </summary>
public static class Build
{
    /// <summary>Length of the placeholder arrays the builder does not size itself; art arrays
    /// get one entry for each food, the longest index the scripts use.</summary>
    public const int ArrayLength = 6;
    static readonly int ArtLength = Enum.GetValues(typeof(FoodTypes)).Length;

    public static GameObject Obj(string name, GameObject parent = null, params Type[] types)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        foreach (Type t in types) go.AddComponent(t);
        return go;
    }

    /// <summary>A plain scene object with the parts the scripts reach for on such objects.</summary>
    public static GameObject Thing(string name, GameObject parent = null)
    {
        return Obj(name, parent, typeof(Animator), typeof(Text), typeof(Image), typeof(SpriteRenderer), typeof(AudioSource));
    }

    /// <summary>A prefab asset: built like a scene object, kept out of the scene for Instantiate.</summary>
    public static GameObject Prefab(string name, params Type[] types)
    {
        GameObject go = Obj(name, null, types);
        Fill(go);
        return Loop.Asset(go);
    }

    public static UnityEngine.Object Asset(Type type, string name)
    {
        UnityEngine.Object o = type == typeof(Material) ? new Material((Shader)null) : (UnityEngine.Object)Activator.CreateInstance(type);
        o.name = name;
        return o;
    }

    /// <summary>Sets a serialized field, private ones too, as the inspector does.</summary>
    public static void Set(Component c, string field, object value)
    {
        c.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(c, value);
    }

    static bool Serialized(FieldInfo f)
    {
        return !f.IsStatic && !f.IsInitOnly && (f.IsPublic || f.GetCustomAttribute<SerializeField>() != null)
            && f.GetCustomAttribute<NonSerializedAttribute>() == null;
    }

    static bool Engine(Type t) { return t.Assembly == typeof(GameObject).Assembly || t.Assembly == typeof(Text).Assembly; }

    /// <summary>Fills the empty serialized fields of every game component under root.</summary>
    public static void Fill(GameObject root)
    {
        foreach (Component c in root.GetComponentsInChildren<Component>(true).ToList())
            if (c is MonoBehaviour && !Engine(c.GetType())) FillFields(c, c.gameObject);
    }

    /// <summary>Fills one component's fields, and those of the game's own plain entries it lists.</summary>
    static void FillFields(object o, GameObject owner)
    {
        for (Type t = o.GetType(); t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (!Serialized(f)) continue;
                if (f.GetValue(o) == null)
                {
                    object v = Make(f.FieldType, f.Name, owner);
                    if (v != null) f.SetValue(o, v);
                }
                Type e = f.FieldType.GetElementType();
                if (f.GetValue(o) is Array a && e.IsClass && e != typeof(string) && !Engine(e) && !typeof(Component).IsAssignableFrom(e))
                    foreach (object entry in a) if (entry != null) FillFields(entry, owner);
            }
    }

    static object Make(Type type, string name, GameObject owner)
    {
        if (type == typeof(string)) return "";
        if (type == typeof(GameObject)) return Thing(name, owner);
        if (type.IsArray)
        {
            Type e = type.GetElementType();
            bool art = Engine(e) && !typeof(Component).IsAssignableFrom(e) && e != typeof(GameObject);
            Array a = Array.CreateInstance(e, art ? ArtLength : e.IsValueType || e == typeof(string) || Engine(e) ? ArrayLength : 0);
            for (int i = 0; i < a.Length; i++) a.SetValue(Make(e, name + i, owner), i);
            return a;
        }
        if (type.IsValueType) return Activator.CreateInstance(type);
        // A component field of the object's own kind points at the object's own component.
        if (typeof(Component).IsAssignableFrom(type) && owner.GetComponent(type) != null) return owner.GetComponent(type);
        if (!Engine(type) || type.IsAbstract || type.IsInterface) return null;
        if (typeof(Transform) == type) return Thing(name, owner).transform;
        if (typeof(Component).IsAssignableFrom(type))
        {
            GameObject go = Thing(name, owner);
            return go.GetComponent(type) ?? go.AddComponent(type);
        }
        if (typeof(UnityEngine.Object).IsAssignableFrom(type)) return Asset(type, name);
        return null;
    }

    /// <summary>Points every empty field of a game component type at the scene's instance of it.</summary>
    public static void Wire(IEnumerable<GameObject> roots)
    {
        List<Component> all = roots.SelectMany(r => r.GetComponentsInChildren<Component>(true)).ToList();
        foreach (Component c in all)
        {
            if (!(c is MonoBehaviour) || Engine(c.GetType())) continue;
            for (Type t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (Serialized(f) && typeof(Component).IsAssignableFrom(f.FieldType) && !Engine(f.FieldType) && f.GetValue(c) == null)
                        f.SetValue(c, all.FirstOrDefault(x => f.FieldType.IsInstanceOfType(x)));
        }
    }

    public static Button Click(GameObject button, Action handler)
    {
        Button b = button.GetComponent<Button>() ?? button.AddComponent<Button>();
        b.onClick.AddListener(() => handler());
        return b;
    }

    /// <summary>A named button under parent, wired to the handler the scene used.</summary>
    public static Button Btn(string name, GameObject parent, Action handler) { return Click(Thing(name, parent), handler); }
}
