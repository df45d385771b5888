// Not Unity API: the engine's side of the Unity stand-in, which the example program and the tests
// drive. It registers scene builders, runs frames, clicks and hovers the way a pointer would, and
// resets all state between tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Host
    {
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour owner, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
        internal static string activeScene = "", pendingScene;
        internal static bool building;
        // The event system's selected object: the last one clicked, as a click selects it.
        static GameObject selected;

        public static List<GameObject> Objects => objects.Where(o => o.activeInHierarchy).ToList();

        public static void Register(string scene, Action builder) => builders[scene] = builder;

        // An exception from the game's code is logged and the frame goes on, as in Unity.
        internal static void Run(Action action)
        {
            try { action(); }
            catch (Exception e) { Debug.LogError((e as TargetInvocationException)?.InnerException ?? e); }
        }

        internal static void Step((MonoBehaviour owner, IEnumerator routine) coroutine)
        {
            bool more = false;
            Run(() => more = coroutine.routine.MoveNext());
            if (!more)
                coroutines.Remove(coroutine);
        }

        static List<MonoBehaviour> Behaviours() =>
            Objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();

        public static void Frame(float seconds)
        {
            Time.time += seconds * Time.timeScale;
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.started))
                behaviour.Call("Update");
            foreach (var invoke in invokes.Where(i => i.time <= Time.time).ToList())
            {
                invokes.Remove(invoke);
                if (!invoke.owner.gameObject.destroyed)
                    invoke.owner.Call(invoke.method);
            }
            foreach (var coroutine in coroutines.ToList())
            {
                if (coroutine.owner.gameObject.activeInHierarchy)
                    Step(coroutine);
                else
                    coroutines.Remove(coroutine);
            }
            if (pendingScene != null)
                Load();
        }

        // Every object not kept by DontDestroyOnLoad goes, then the scene's builder makes the new
        // ones, which wake once all of them are there, as a loaded scene's objects do.
        static void Load()
        {
            string scene = pendingScene;
            pendingScene = null;
            Destroy(o => !o.transform.root.gameObject.kept);
            activeScene = scene;
            int first = objects.Count;
            building = true;
            try { builders[scene](); }
            finally { building = false; }
            foreach (GameObject built in objects.Skip(first).ToList())
                if (built.activeInHierarchy)
                    built.SetEnabled(true);
        }

        static void Destroy(Func<GameObject, bool> which)
        {
            List<GameObject> gone = objects.Where(which).ToList();
            foreach (GameObject active in gone.Where(o => o.activeInHierarchy).ToList())
                active.SetEnabled(false);
            foreach (GameObject o in gone)
            {
                o.destroyed = true;
                objects.Remove(o);
            }
        }

        public static void Reset()
        {
            Destroy(o => true);
            invokes.Clear();
            coroutines.Clear();
            PlayerPrefs.DeleteAll();
            Time.time = 0;
            Time.timeScale = 1;
            activeScene = "";
            pendingScene = null;
            selected = null;
        }

        public static void Click(GameObject target)
        {
            selected = target;
            target.GetComponent<Button>()?.onClick.Invoke();
            Toggle toggle = target.GetComponent<Toggle>();
            if (toggle != null)
                toggle.isOn = !toggle.isOn;
        }

        public static void Hover(GameObject target)
        {
            foreach (EventTrigger trigger in target.GetComponents<EventTrigger>())
                foreach (EventTrigger.Entry entry in trigger.triggers.Where(e => e.eventID == EventTriggerType.PointerEnter))
                    entry.callback.Invoke(new PointerEventData { selectedObject = selected, pointerEnter = target });
        }
    }
}
