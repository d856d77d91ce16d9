// Stand-in for the game engine: the frame loop that a host calls, coroutines, plain physics and the
// lines that tell what a player would see and hear.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        class Routine { public MonoBehaviour owner; public IEnumerator body; public float resumeAt; }

        static readonly List<Routine> routines = new List<Routine>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<object, string> seen = new Dictionary<object, string>();
        static HashSet<(string, string)> drawnBefore = new HashSet<(string, string)>();
        internal static HashSet<(string, string)> drawn = new HashSet<(string, string)>();
        internal static int frame;

        /// <summary>Where the lines go; the host may point it elsewhere.</summary>
        public static TextWriter Out = Console.Out;

        public static void Say(string who, string what) => Out.WriteLine($"{Time.time,6:0.00} {who}: {what}");

        /// <summary>Drops the loaded level: its objects, coroutines and what was seen of it.</summary>
        public static void Clear()
        {
            GameObject.all.Clear();
            routines.Clear();
            touching.Clear();
            seen.Clear();
            drawnBefore.Clear();
            Input.Clear();
        }

        internal static void Run(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Routine { owner = owner, body = body };
            if (Step(routine)) routines.Add(routine);
        }

        static bool Step(Routine routine)
        {
            if (!routine.body.MoveNext()) return false;
            routine.resumeAt = Time.time + ((routine.body.Current as WaitForSeconds)?.seconds ?? Time.deltaTime);
            return true;
        }

        static List<MonoBehaviour> Scripts() => GameObject.all.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();

        static void Send(string message, Func<MonoBehaviour, bool> ready)
        {
            foreach (var script in Scripts())
                if (script.enabled && script.gameObject.activeInHierarchy && ready(script))
                {
                    GUI.matrix = Matrix4x4.identity;
                    GUI.owner = script.gameObject.name;
                    script.Call(message);
                }
        }

        /// <summary>One frame: Awake and Start where due, FixedUpdate, physics, Update, coroutines, LateUpdate, OnGUI.</summary>
        public static void Frame()
        {
            Time.time = frame * Time.deltaTime;
            foreach (var script in Scripts().Where(s => !s.awoken && s.gameObject.activeInHierarchy))
            {
                script.awoken = true;
                script.Call("Awake");
            }
            Send("Start", s => s.awoken && !s.started && (s.started = true));
            // One FixedUpdate and one physics step run per frame; Unity runs as many fixed steps
            // as elapsed time needs, maybe none.
            Send("FixedUpdate", s => s.started);
            Physics();
            Send("Update", s => s.started);
            foreach (var routine in routines.ToList())
                if (!routine.owner.gameObject.activeInHierarchy || Time.time + 1e-4f >= routine.resumeAt && !Step(routine))
                    routines.Remove(routine);
            Send("LateUpdate", s => s.started);
            // Once per frame here; Unity calls OnGUI once per GUI event, often several times a
            // frame.
            Send("OnGUI", s => s.started);
            Report(true);
            Input.EndFrame();
            frame++;
        }

        static void Physics()
        {
            // Bodies only drift by their velocity: no gravity, drag, rotation or collision
            // response, unlike Unity.
            foreach (var body in Object.FindObjectsOfType(typeof(Rigidbody)).Cast<Rigidbody>().Where(b => !b.isKinematic))
                body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
            var colliders = Object.FindObjectsOfType(typeof(Collider)).Cast<Collider>().Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider, Collider)>();
            // Unlike Unity, trigger pairs need no Rigidbody on either object, and overlap is
            // tested on world-aligned boxes rather than on the colliders' shapes.
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                    if ((colliders[i].isTrigger || colliders[j].isTrigger) && colliders[i].bounds.Intersects(colliders[j].bounds))
                        now.Add((colliders[i], colliders[j]));
            foreach (var pair in now) Touch(touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter", pair);
            foreach (var pair in touching.Except(now)) Touch("OnTriggerExit", pair);
            touching = now;
        }

        static void Touch(string message, (Collider a, Collider b) pair)
        {
            foreach (var script in pair.a.gameObject.components.OfType<MonoBehaviour>().ToList()) script.Call(message, pair.b);
            foreach (var script in pair.b.gameObject.components.OfType<MonoBehaviour>().ToList()) script.Call(message, pair.a);
        }

        /// <summary>Notes what a player sees now; with print, says what changed since it was last noted.</summary>
        public static void Report(bool print)
        {
            foreach (var root in GameObject.all.Where(g => g.transform.parent == null)) Visible(root.transform, print);
            foreach (var component in GameObject.all.SelectMany(g => g.components))
            {
                string state = component switch
                {
                    GUITexture t => "texture " + t.texture?.name,
                    Renderer r => "material " + r.sharedMaterial?.name,
                    Camera c => c.enabled ? "camera on" : "camera off",
                    Animation a => a.playing == null ? "animation none" : $"animation {a.playing} (speed {a[a.playing].speed:0.##})",
                    _ => null,
                };
                if (state != null) Note(component, component.gameObject.name, state, print);
            }
            if (print)
            {
                foreach (var (who, what) in drawn.Except(drawnBefore)) Say(who, "draws " + what);
                foreach (var (who, what) in drawnBefore.Except(drawn)) Say(who, "no longer draws " + what);
            }
            drawnBefore = drawn;
            drawn = new HashSet<(string, string)>();
        }

        static void Visible(Transform t, bool print)
        {
            bool changed = Note(t.gameObject, t.gameObject.name, t.gameObject.activeInHierarchy ? "shown" : "hidden", print);
            foreach (var child in t.children) Visible(child, print && !changed);
        }

        static bool Note(object key, string who, string state, bool print)
        {
            if (seen.TryGetValue(key, out var before) && before == state) return false;
            seen[key] = state;
            if (print && before != null) Say(who, state);
            return before != null;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float time;
        /// <summary>
        /// Fixed at 1/30 of a second per frame; Unity measures each frame's real length.
        /// </summary>
        public static float deltaTime = 1f / 30;
    }

    public static class Application
    {
        /// <summary>The level that a script asked for, for the host to load.</summary>
        public static string levelToLoad;

        public static void LoadLevel(string name)
        {
            levelToLoad = name;
            Engine.Say("Application", "loads level " + name);
        }
    }

    public static class Debug
    {
        static readonly Dictionary<string, int> said = new Dictionary<string, int>();

        /// <summary>Says the message, once while scripts repeat it frame after frame.</summary>
        public static void Log(object message)
        {
            string text = message + "";
            // A text also logged the frame before is dropped, so a message sent every frame shows
            // once; Unity logs every call.
            bool repeated = said.TryGetValue(text, out int last) && last >= Engine.frame - 1;
            said[text] = Engine.frame;
            if (!repeated) Engine.Say("print", text);
        }

        /// <summary>
        /// Does nothing; Unity draws the ray in the editor's Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 direction, Color color) { }
    }

    public static class iPhoneUtils
    {
        public static void Vibrate() => Engine.Say("Device", "vibrates");
    }
}
