/*
 * Builds the text of the show command from the live scene objects. Hero and enemy lines come from
 * every active object, while the button, text and panel lines skip anything under a Build.Fill
 * placeholder. An enemy's kind and agr value are read by reflection from whichever other script
 * has a public agr field. The sounds line drains AudioSource.played, so each show lists only what
 * played since the previous one.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

// What the `show` command prints: the scene, the hero, each enemy, the active panels and the
// texts they show, and the sounds played since the last show.
public static class Show
{
    static string F(float f)
    {
        // Prints up to two decimals in invariant culture: 3 prints as 3, 2.5 as 2.5 and 1.234 as
        // 1.23.
        return f.ToString("0.##", CultureInfo.InvariantCulture);
    }

    // The blank parts that Build.Fill made: not shown.
    static bool Placeholder(GameObject g)
    {
        // Walks from the object up through every parent, so any descendant of a placeholder is
        // hidden too.
        for (Transform t = g.transform; t != null; t = t.parent)
            if (t.gameObject.name.EndsWith(Build.Parts)) return true;
        return false;
    }

    public static string Scene()
    {
        var s = new StringBuilder();
        var objects = Runtime.Objects.Where(g => g.activeInHierarchy).ToList();
        var shown = objects.Where(g => !Placeholder(g)).ToList();
        s.AppendLine("scene " + Runtime.sceneIndex + ", time scale " + F(Time.timeScale));
        foreach (GameObject g in objects)
        {
            var hs = g.GetComponent<HeroStats>();
            if (hs == null) continue;
            Vector3 p = g.transform.position;
            s.AppendLine("hero at (" + F(p.x) + ", " + F(p.y) + ") health " + F(hs.health) + "/" + F(hs.maxHealth)
                + " stamina " + F(hs.stamina) + "/" + F(hs.maxStamina) + " level " + hs.level + " exp " + F(hs.exp) + "/" + F(hs.maxExp)
                + " points " + hs.expPoint + " kills " + hs.kills + (g.GetComponent<HeroController>().Dead ? " DEAD" : ""));
        }
        foreach (GameObject g in objects)
        {
            var es = g.GetComponent<EnemyStats>();
            if (es == null) continue;
            // The controller is the first script other than EnemyStats with a public field named
            // agr; without one, the object's name is used as the kind and no agr is printed.
            MonoBehaviour cont = g.GetComponents<MonoBehaviour>().FirstOrDefault(c => c != es && c.GetType().GetField("agr") != null) as MonoBehaviour;
            string kind = cont != null ? cont.GetType().Name : g.name;
            string agr = cont != null ? " agr " + cont.GetType().GetField("agr").GetValue(cont) : "";
            s.AppendLine("enemy " + kind + " at (" + F(g.transform.position.x) + ", " + F(g.transform.position.y) + ") health " + F(es.health) + agr + (es.health <= 0 ? " dead" : ""));
        }
        // A button counts as shown when it has no Image or its Image is enabled; a
        // non-interactable one is marked (off).
        var buttons = shown.Where(g => g.GetComponent<Button>() != null && (g.GetComponent<Image>() == null || g.GetComponent<Image>().enabled)).Select(g => g.name + (g.GetComponent<Button>().interactable ? "" : "(off)"));
        s.AppendLine("buttons: " + string.Join(" ", buttons));
        foreach (GameObject g in shown)
        {
            var t = g.GetComponent<Text>();
            // Line breaks become " | " so that each text stays on one output line.
            if (t != null && t.text.Length > 0) s.AppendLine("text " + g.name + ": " + t.text.Replace("\n", " | "));
        }
        // Panels are the direct children of a CanvScript object that are neither texts nor buttons
        // and have a name.
        var panels = shown.Where(g => g.transform.parent != null && g.transform.parent.GetComponent<CanvScript>() != null
            && g.GetComponent<Text>() == null && g.GetComponent<Button>() == null && g.name.Length > 0);
        s.AppendLine("panels: " + string.Join(" ", panels.Select(g => g.name)));
        s.AppendLine("sounds: " + string.Join(" ", AudioSource.played.Select(p => p.clip.name)));
        AudioSource.played.Clear();
        return s.ToString();
    }
}
