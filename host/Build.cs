using System;
using System.Collections;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// Helpers that the scene builders (and the tests, on the same builders) make objects with.
public static class Build
{
    public static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        go.transform.position = new Vector3(x, y, 0);
        return go;
    }

    public static T Add<T>(GameObject go) where T : Component, new()
    {
        return go.AddComponent<T>();
    }

    // A UI object: a RectTransform and the component asked for.
    public static T Ui<T>(string name, GameObject parent, bool active = true) where T : Component, new()
    {
        var go = new GameObject(name, typeof(RectTransform));
        if (parent != null) go.transform.SetParent(parent.transform, false);
        go.SetActive(active);
        return go.AddComponent<T>();
    }

    public static Text Text(string name, GameObject parent, bool active = true)
    {
        return Ui<Text>(name, parent, active);
    }

    public static Button Button(string name, GameObject parent, Action onClick, bool active = true)
    {
        var b = Ui<Button>(name, parent, active);
        b.onClick.AddListener(onClick);
        return b;
    }

    public static BoxCollider2D Box(GameObject go, float w, float h, bool trigger = false, float ox = 0, float oy = 0)
    {
        var c = go.AddComponent<BoxCollider2D>();
        c.size = new Vector2(w, h);
        c.offset = new Vector2(ox, oy);
        c.isTrigger = trigger;
        return c;
    }

    // A prefab: an object kept out of the running scene until Instantiate makes a live copy.
    public static GameObject Prefab(string name, GameObject parent = null)
    {
        return Prefab(Obj(name, parent));
    }

    // An object built of several parts, made a prefab once built.
    public static GameObject Prefab(GameObject root)
    {
        Runtime.MakePrefab(root);
        return root;
    }

    // Fills each public field of a script that the scene leaves empty, as the editor would
    // have it: arrays empty (a sound list gets one blank clip), sounds and images blank named
    // assets, objects and UI elements blank ones under a holder object. References to the
    // game's own scripts stay empty: the builders wire those, and so do the fields named in
    // leaveEmpty, which the scripts test against null (an empty slot, an optional part).
    public static void Fill(Component c, params string[] leaveEmpty)
    {
        Fill(c, true, leaveEmpty);
    }

    // The same, with the object fields left alone: only UI elements and assets.
    public static void FillAssets(Component c)
    {
        Fill(c, false, new string[0]);
    }

    public const string Parts = " parts";

    static void Fill(Component c, bool objects, string[] leaveEmpty)
    {
        GameObject holder = null;
        foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            if (f.DeclaringType.Assembly == typeof(GameObject).Assembly || Array.IndexOf(leaveEmpty, f.Name) >= 0) continue;
            object v = f.GetValue(c);
            Type t = f.FieldType;
            if (t == typeof(string))
            {
                if (v == null) f.SetValue(c, "");
                continue;
            }
            if (t.IsArray)
            {
                if (v != null) continue;
                Type e = t.GetElementType();
                Array a = Array.CreateInstance(e, e == typeof(AudioClip) ? 1 : 0);
                if (e == typeof(AudioClip)) a.SetValue(new AudioClip(f.Name + "[0]"), 0);
                f.SetValue(c, a);
                continue;
            }
            if (!typeof(UnityEngine.Object).IsAssignableFrom(t) || (v is UnityEngine.Object o && o != null)) continue;
            if (t == typeof(AudioClip)) { f.SetValue(c, new AudioClip(f.Name)); continue; }
            if (t == typeof(Sprite)) { f.SetValue(c, new Sprite(f.Name)); continue; }
            if (t.Assembly != typeof(GameObject).Assembly || (!objects && (t == typeof(GameObject) || t == typeof(Transform)))) continue;
            if (holder == null) holder = Obj(c.GetType().Name + Parts, c.gameObject);
            if (t == typeof(GameObject)) { f.SetValue(c, Obj(f.Name, holder)); continue; }
            if (t == typeof(Transform)) { f.SetValue(c, Obj(f.Name, holder, c.transform.position.x, c.transform.position.y).transform); continue; }
            if (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract)
            {
                var go = typeof(Graphic).IsAssignableFrom(t) || t == typeof(Button) || t == typeof(Slider)
                    ? new GameObject(f.Name, typeof(RectTransform)) : new GameObject(f.Name);
                go.transform.SetParent(holder.transform, false);
                var comp = (Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(t).Invoke(go, null);
                f.SetValue(c, comp);
            }
        }
    }
}
