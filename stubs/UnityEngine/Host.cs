// Stand-in for the Unity player loop. Host is the stand-in's own: a host (the example, the tests) plays
// frames of 1/60 s with Run or Frame and empties the scene with Reset. Each frame does, in Unity's order:
// mouse messages, Start, Update, due Invokes and coroutines, then the frame's destroys and level load.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class Host
    {
        internal class Timed
        {
            public Object target;
            public string method;
            public IEnumerator routine;
            public float due;
        }

        internal static readonly List<Timed> invokes = new List<Timed>(), routines = new List<Timed>(), destroys = new List<Timed>();
        internal static bool loading;
        static GameObject pressed;

        public static void Run(float seconds)
        {
            for (int i = Math.Max(1, (int)Math.Round(seconds * 60)); i > 0; i--) Frame();
        }

        public static void Frame()
        {
            Time.frame++;
            Input.Next();
            if (Input.down)
            {
                pressed = HitAt(Input.mousePosition);
                pressed?.SendMessage("OnMouseDown");
                pressed?.components.OfType<IPointerDownHandler>().ToList().ForEach(h => h.OnPointerDown(new PointerEventData()));
            }
            else if (Input.GetMouseButton(0) && pressed) pressed.SendMessage("OnMouseDrag");
            else if (Input.GetMouseButtonUp(0) && pressed) pressed.SendMessage("OnMouseUp");
            Each(c => !c.started, c => { c.started = true; c.Call("Start"); });
            Each(c => c.started, c => c.Call("Update"));
            foreach (Timed t in invokes.ToArray().Where(t => Due(t.due)))
            {
                invokes.Remove(t);
                if (t.target) ((Component)t.target).Call(t.method);
            }
            foreach (Timed t in routines.ToArray().Where(t => Due(t.due))) if (routines.Contains(t)) Step(t);
            foreach (Timed t in destroys.ToArray().Where(t => Due(t.due)))
            {
                destroys.Remove(t);
                if (t.target is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); }
                else ((GameObject)t.target).Kill();
            }
            if (loading)
            {
                loading = false;
                foreach (GameObject g in GameObject.scene.ToArray()) if (g.transform.parent == null && !g.kept) g.Kill();
            }
            Input.keysUp.Clear();
            Input.touches.Clear();
        }

        // Ends every object, time, input, prefs and what the stand-in recorded: a new run of the game.
        public static void Reset()
        {
            GameObject.scene.ToList().ForEach(g => g.Kill());
            invokes.Clear();
            routines.Clear();
            destroys.Clear();
            loading = false;
            pressed = null;
            Time.frame = 0;
            Input.Reset();
            PlayerPrefs.DeleteAll();
            Application.Reset();
        }

        // Sets a field, public or [SerializeField] private, as a scene file would.
        public static void Set(Object target, string field, object value) =>
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);

        static void Each(Func<Component, bool> which, Action<Component> action)
        {
            foreach (GameObject g in GameObject.scene.ToArray())
                foreach (Component c in g.components.ToArray())
                    if (g.activeInHierarchy && c.awake && c.on && !c.destroyed && which(c)) action(c);
        }

        static bool Due(float due) => Time.time >= due - 0.0001f;

        // Resumes a coroutine: null waits a frame, WaitForSeconds its time.
        internal static void Step(Timed r)
        {
            if (!r.routine.MoveNext()) routines.Remove(r);
            else r.due = Time.time + (r.routine.Current is WaitForSeconds w ? w.seconds : Time.deltaTime);
        }

        // The object under the point with an enabled box collider, nearest the camera first.
        static GameObject HitAt(Vector3 screen)
        {
            Vector2 point = Camera.main.ScreenToWorldPoint(screen);
            return GameObject.scene.Where(g => g.activeInHierarchy && g.components.Any(c =>
                    c is BoxCollider b ? b.enabled && Inside(g, b.size, point) : c is BoxCollider2D b2 && b2.OverlapPoint(point)))
                .OrderBy(g => g.transform.position.z).FirstOrDefault();
        }

        internal static bool Inside(GameObject g, Vector2 size, Vector2 point)
        {
            Vector3 p = g.transform.position, s = g.transform.localScale;
            return Math.Abs(point.x - p.x) <= size.x * s.x / 2 && Math.Abs(point.y - p.y) <= size.y * s.y / 2;
        }
    }
}
