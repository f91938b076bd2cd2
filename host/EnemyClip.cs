using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;

// The animator's part in one of an enemy's clips. While the clip plays (the animator's bool
// `state` is on; with no state, while the animator is enabled) it switches on a part of the body
// (`part`, such as a hit box) or a collider (`hitbox`) from `from` to `to` seconds into the clip,
// and calls the clip's animation events (`events`, methods of the scripts on the animator's
// object) at their times (`at`), as Unity's animation events are called. A clip with a length
// loops.
public class EnemyClip : MonoBehaviour
{
    public Animator animator;
    public string state;
    public GameObject part;
    public Collider2D hitbox;
    public float from, to;
    public string[] events = new string[0];
    public float[] at = new float[0];
    public float length;
    float time;
    bool playing;
    int fired;

    void Update()
    {
        bool now = string.IsNullOrEmpty(state) ? animator.enabled : animator.GetBool(state);
        if (!now && !playing) return;
        if (now && !playing)
        {
            time = 0;
            fired = 0;
        }
        playing = now;
        if (now) time += Time.deltaTime;
        if (length > 0 && time >= length)
        {
            time -= length;
            fired = 0;
        }
        bool on = now && time >= from && time < to;
        if (part != null && part.activeSelf != on) part.SetActive(on);
        if (hitbox != null) hitbox.enabled = on;
        while (now && fired < events.Length && time >= at[fired]) Call(events[fired++]);
    }

    void Call(string name)
    {
        foreach (MonoBehaviour m in animator.gameObject.GetComponents<MonoBehaviour>())
        {
            MethodInfo method = m.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new System.Type[0], null);
            if (method == null) continue;
            try
            {
                method.Invoke(m, null);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }
}
