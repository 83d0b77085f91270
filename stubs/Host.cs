// Stand-in for the Unity engine's player loop: frames, coroutines, released keys and the levels' scenes, for the example and the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Host
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float wake;
            public int frame;
        }

        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static readonly List<Routine> routines = new List<Routine>();
        static int frame;
        internal static AsyncOperation pending;

        public static void Scene(int level, Action build) { scenes[level] = build; }

        public static void KeyUp(KeyCode key) { Input.released.Add(key); }

        public static void Frame(float seconds)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.timeSinceLevelLoad += Time.deltaTime;
            if (pending != null)
                pending.progress = 1;
            var behaviours = GameObject.ActiveComponents().OfType<MonoBehaviour>().ToList();
            foreach (var behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                GameObject.Invoke(behaviour, "Start", null);
            }
            // FixedUpdate runs once per frame here, unlike Unity's fixed timestep, which may run
            // it zero or several times.
            foreach (var method in new[] { "FixedUpdate", "Update" })
                foreach (var behaviour in behaviours.Where(b => b))
                    GameObject.Invoke(behaviour, method, null);
            foreach (var routine in routines.Where(r => r.frame < frame && Time.time >= r.wake).ToList())
            {
                routines.Remove(routine);
                Resume(routine.owner, routine.body);
            }
            Input.released.Clear();
            if (pending != null)
            {
                var level = pending.level;
                pending = null;
                Application.LoadLevel(level);
            }
        }

        internal static void Build(int level)
        {
            if (scenes.TryGetValue(level, out var build))
                build();
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator body)
        {
            if (!owner || !body.MoveNext())
                return;
            // Any yield but WaitForSeconds waits one frame here; Unity would wait for a yielded
            // AsyncOperation or coroutine to finish.
            var wait = body.Current as WaitForSeconds;
            routines.Add(new Routine { owner = owner, body = body, wake = wait == null ? 0 : Time.time + wait.seconds, frame = frame });
        }
    }
}
