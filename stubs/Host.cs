// The stand-in's own host driver (not a Unity API): what Unity's player does around the game. It registers
// scene builders, starts the engine, steps frames, and sends the player's pointer and keys to objects.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace StandIn
{
    public static class Host
    {
        public const float FrameTime = 0.02f;
        static GameObject pressed;

        /// <summary>A builder makes a scene's objects; they wake after it returns, as a loaded scene's do.</summary>
        public static void Register(string scene, Action build) => SceneManager.builders[scene] = build;

        /// <summary>Starts afresh: runs the game's [RuntimeInitializeOnLoadMethod] methods, then loads the scene they ask for.</summary>
        public static void Start(string playerPrefsFile, Assembly game)
        {
            Engine.Reset();
            PlayerPrefs.Open(playerPrefsFile);
            foreach (var method in game.GetTypes().SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
                if (method.IsDefined(typeof(RuntimeInitializeOnLoadMethodAttribute))) method.Invoke(null, null);
            Engine.EndOfFrame();
        }

        public static void Step() => Engine.Frame(FrameTime);

        public static void Run(float seconds)
        {
            for (float t = 0; t < seconds; t += FrameTime) Step();
        }

        /// <summary>Takes an object out of the scene: no lifecycle runs on it, only on its clones.</summary>
        public static GameObject Prefab(GameObject go)
        {
            go.prefab = true;
            return go;
        }

        public static GameObject[] FindAll(string name) => Engine.objects.Where(o => o.name == name && o.activeInHierarchy).ToArray();
        public static GameObject Find(string name) => FindAll(name).FirstOrDefault();

        public static void Pointer(Vector3 screenPosition) => Input.mousePosition = screenPosition;
        public static void Key(KeyCode key) => Input.keyDown = key;

        /// <summary>A press and release on the object; false when a raycast can't reach it.</summary>
        public static bool Click(GameObject go)
        {
            Input.mouseUp = true;
            return Send<IPointerClickHandler>(go, h => h.OnPointerClick(Event()));
        }

        public static bool Enter(GameObject go) => Send<IPointerEnterHandler>(go, h => h.OnPointerEnter(Event()));

        public static bool Down(GameObject go)
        {
            pressed = go;
            return Send<IPointerDownHandler>(go, h => h.OnPointerDown(Event()));
        }

        /// <summary>Releases the pointer over the object pressed last.</summary>
        public static void Up()
        {
            Input.mouseUp = true;
            if (pressed) Send<IPointerUpHandler>(pressed, h => h.OnPointerUp(Event()));
            pressed = null;
        }

        static PointerEventData Event() => new PointerEventData();

        static bool Reachable(GameObject go)
        {
            var graphic = go.GetComponent<Graphic>();
            if (!go.activeInHierarchy || graphic != null && !(graphic.enabled && graphic.raycastTarget)) return false;
            for (var t = go.transform; t != null; t = t.parent)
                if (t.GetComponent<CanvasGroup>() is CanvasGroup g && !g.blocksRaycasts) return false;
            return true;
        }

        /// <summary>The event goes to the first object, from the one hit upwards, that handles it.</summary>
        static bool Send<T>(GameObject go, Action<T> call) where T : class
        {
            if (!Reachable(go)) return false;
            for (var t = go.transform; t != null; t = t.parent)
            {
                var handlers = t.gameObject.components.OfType<T>().ToArray();
                if (handlers.Length == 0) continue;
                foreach (var h in handlers) call(h);
                return true;
            }
            return false;
        }
    }
}
