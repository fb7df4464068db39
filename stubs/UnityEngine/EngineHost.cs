// Stand-in for the Unity engine: the frame loop and the state that the host program sets and reads.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> doomed = new List<Object>();
        internal static readonly List<(MonoBehaviour target, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly Dictionary<int, Action> levels = new Dictionary<int, Action>();
        static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();
        internal static int? levelToLoad;
        internal static double time;

        /// <summary>Input for the coming frames; Fire1Down holds for one frame only.</summary>
        public static readonly HashSet<KeyCode> KeysHeld = new HashSet<KeyCode>();
        public static bool Fire1Down, RightMouseHeld;
        public static Vector3 MousePosition;

        /// <summary>What the game did that a screen does not show: sounds, snapshots, loads, quitting.</summary>
        public static readonly List<string> Events = new List<string>();
        public static Audio.AudioMixerSnapshot Snapshot;
        public static bool Quit;

        public static IReadOnlyList<GameObject> Objects => objects;

        public static void RegisterLevel(int index, Action build) => levels[index] = build;

        /// <summary>Destroys every object and builds the level registered for that index.</summary>
        public static void LoadLevel(int index)
        {
            foreach (GameObject o in objects.ToArray())
            {
                Remove(o);
            }
            invokes.Clear();
            doomed.Clear();
            touching.Clear();
            levels[index]();
        }

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            time += deltaTime;
            List<MonoBehaviour> live = objects.Where(o => o.activeInHierarchy)
                .SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour b in live.Where(b => !b.started))
            {
                b.started = true;
                b.Send("Start", null);
            }
            foreach (MonoBehaviour b in live.Where(b => !b.destroyed && b.gameObject.activeInHierarchy))
            {
                b.Send("Update", null);
            }
            foreach (var call in invokes.Where(i => i.due <= Time.time).ToList())
            {
                invokes.Remove(call);
                if (!call.target.destroyed)
                {
                    call.target.Send(call.method, null);
                }
            }
            Triggers();
            foreach (Object o in doomed.ToArray())
            {
                Remove(o);
            }
            doomed.Clear();
            Fire1Down = false;
            if (levelToLoad is int index)
            {
                levelToLoad = null;
                LoadLevel(index);
                Events.Add("level " + index + " loaded");
            }
        }

        // A trigger box that another box starts to overlap gets OnTriggerEnter.
        static void Triggers()
        {
            List<BoxCollider> boxes = objects.Where(o => o.activeInHierarchy)
                .Select(o => o.GetComponent<BoxCollider>()).Where(b => b != null).ToList();
            HashSet<(BoxCollider, BoxCollider)> now = new HashSet<(BoxCollider, BoxCollider)>();
            foreach (BoxCollider zone in boxes.Where(b => b.isTrigger))
            {
                foreach (BoxCollider other in boxes.Where(b => b != zone && zone.Overlaps(b)))
                {
                    now.Add((zone, other));
                    if (!touching.Contains((zone, other)))
                    {
                        // This stub sends only OnTriggerEnter, only to the trigger's own object,
                        // and takes at most one BoxCollider per object. Unity also sends
                        // OnTriggerStay and OnTriggerExit, messages the other collider's object
                        // too, and needs a Rigidbody on one of the two.
                        zone.gameObject.SendMessage("OnTriggerEnter", other);
                    }
                }
            }
            touching = now;
        }

        static void Remove(Object o)
        {
            if (o == null)
            {
                return;
            }
            o.destroyed = true;
            if (o is GameObject go)
            {
                objects.Remove(go);
                go.components.ForEach(c => c.destroyed = true);
                go.transform.children.ToList().ForEach(child => Remove(child.gameObject));
                go.transform.parent?.children.Remove(go.transform);
            }
            else if (o is Component c)
            {
                c.gameObject.components.Remove(c);
            }
        }
    }
}
