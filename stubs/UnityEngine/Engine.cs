// Stand-in for the Unity engine, which can't run here: the host's side, which runs the frames Unity would run.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        static readonly List<(IEnumerator routine, float until, int frame)> routines = new List<(IEnumerator, float, int)>();
        static readonly HashSet<(BoxCollider, BoxCollider)> overlapping = new HashSet<(BoxCollider, BoxCollider)>();
        static int frame;

        // The keys held from the next frame on.
        public static void SetKeys(params KeyCode[] keys) => Input.held = new HashSet<KeyCode>(keys);
        // The scroll of the next frame only.
        public static void SetScroll(float y) => Input.mouseScrollDelta = new Vector2(0, y);

        public static void Focus(bool focus)
        {
            foreach (GameObject o in scene.ToArray())
                o.SendMessage("OnApplicationFocus", focus);
        }

        public static void Step(float deltaTime)
        {
            frame++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            GameObject[] all = scene.ToArray();
            foreach (MonoBehaviour behaviour in all.SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => !b.started).ToArray())
            {
                behaviour.started = true;
                GameObject.Call(behaviour, "Start");
            }
            BoxCollider[] boxes = Boxes();
            for (int i = 0; i < boxes.Length; i++)
                for (int j = i + 1; j < boxes.Length; j++)
                {
                    BoxCollider a = boxes[i], b = boxes[j];
                    // Here a pair needs only one trigger box for messages to go out. Unity also
                    // needs one of the two objects to carry a Rigidbody or similar physics body
                    // before it sends trigger messages.
                    if (ReferenceEquals(a.gameObject, b.gameObject) || !(a.isTrigger || b.isTrigger) || a.Overlaps(b) == overlapping.Contains((a, b)))
                        continue;
                    bool enter = overlapping.Add((a, b));
                    if (!enter)
                        overlapping.Remove((a, b));
                    a.gameObject.SendMessage(enter ? "OnTriggerEnter" : "OnTriggerExit", b);
                    b.gameObject.SendMessage(enter ? "OnTriggerEnter" : "OnTriggerExit", a);
                }
            foreach (GameObject o in all)
                o.SendMessage("Update");
            foreach (var r in routines.Where(r => frame > r.frame && Time.time >= r.until).ToArray())
            {
                routines.Remove(r);
                Run(r.routine);
            }
            foreach (GameObject o in all)
            {
                Animator animator = o.GetComponent<Animator>();
                if (animator)
                {
                    animator.goals.Clear();
                    o.SendMessage("OnAnimatorIK", 0);
                }
            }
            Input.heldLastFrame = Input.held;
            SetScroll(0);
        }

        // Runs the routine to its next yield; null waits a frame, WaitForSeconds until that time.
        internal static void Run(IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((routine, routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0, frame));
        }

        // Empties the scene and zeroes time and input.
        public static void Reset()
        {
            scene.Clear();
            routines.Clear();
            overlapping.Clear();
            frame = 0;
            Time.time = Time.deltaTime = 0;
            Input.held = Input.heldLastFrame = new HashSet<KeyCode>();
            SetScroll(0);
        }

        internal static BoxCollider[] Boxes() => scene.SelectMany(o => o.components.OfType<BoxCollider>()).ToArray();
    }
}
