// Stand-in for the iTween plugin: a tween component that carries a value from where it stands to its
// target over its time, frame by frame, after its delay, in a straight line whatever the ease type.
// Starting ends the other running tweens of the same kind on the object. DOTween.cs uses it too.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeInOutBack }

    string kind;
    float time, delay, elapsed, height;
    int hops;
    bool paused, running;
    Vector3 from, to;
    Func<Vector3> get;
    Action<Vector3> set;
    Func<Vector3, Vector3> target;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    static float Number(Hashtable args, string key, float otherwise) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;

    public static void MoveTo(GameObject go, Hashtable args)
    {
        Transform t = go.transform;
        Begin(go, "move", Number(args, "time", 1), Number(args, "delay", 0), () => t.position, v => t.position = v,
            p => new Vector3(Number(args, "x", p.x), p.y, p.z));
    }

    public static void ScaleTo(GameObject go, Hashtable args)
    {
        Transform t = go.transform;
        Begin(go, "scale", Number(args, "time", 1), Number(args, "delay", 0), () => t.localScale, v => t.localScale = v, s => (Vector3)args["scale"]);
    }

    // Turns by "z" degrees about the object's own axis.
    public static void RotateBy(GameObject go, Hashtable args)
    {
        Transform t = go.transform;
        Vector3 done = Vector3.zero;
        Begin(go, "rotate", Number(args, "time", 1), Number(args, "delay", 0), () => Vector3.zero, v => { t.Rotate(v - done); done = v; },
            r => new Vector3(0, 0, Number(args, "z", 0)));
    }

    public static void Pause(GameObject go) => go.components.OfType<iTween>().ToList().ForEach(tween => tween.paused = true);

    public static void Resume(GameObject go) => go.components.OfType<iTween>().ToList().ForEach(tween => tween.paused = false);

    // height and hops make the value hop upwards on its way, as a jump does.
    internal static void Begin(GameObject go, string kind, float time, float delay, Func<Vector3> get, Action<Vector3> set,
        Func<Vector3, Vector3> target, float height = 0, int hops = 0)
    {
        iTween tween = go.AddComponent<iTween>();
        tween.kind = kind;
        tween.time = time;
        tween.delay = delay;
        tween.get = get;
        tween.set = set;
        tween.target = target;
        tween.height = height;
        tween.hops = hops;
    }

    void Update()
    {
        if (paused || (delay -= Time.deltaTime) > 0.0001f) return;
        if (!running)
        {
            running = true;
            foreach (iTween other in gameObject.components.OfType<iTween>().Where(o => o != this && o.kind == kind && o.running).ToList())
            {
                other.enabled = false;
                Destroy(other);
            }
            from = get();
            to = target(from);
        }
        elapsed += Time.deltaTime;
        float f = Math.Min(elapsed / time, 1);
        set(f < 1 ? from + (to - from) * f + new Vector3(0, height * (float)Math.Abs(Math.Sin(Math.PI * hops * f)), 0) : to);
        if (f >= 1) Destroy(this);
    }
}
