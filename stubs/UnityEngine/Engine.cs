// A stand-in for the Unity engine, which cannot run here: Time, Input, Application, Resources and Debug,
// and the Host that does the player loop's part: a host program builds a scene, then runs its frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public static class Input
    {
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static string[] buttonsDown = new string[0];

        public static float GetAxisRaw(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;
        public static bool GetButtonDown(string buttonName) => buttonsDown.Contains(buttonName);
    }

    //The scenes are not part of this project: a level asked for is only recorded.
    public static class Application
    {
        public static int loadedLevel;
        public static object requestedLevel;
        public static bool quitRequested;

        public static void LoadLevel(int index) => Load(index);
        public static void LoadLevel(string name) => Load(name);
        public static void Quit() => quitRequested = true;

        static void Load(object level)
        {
            requestedLevel = level;
            Debug.Log("Loading level " + level);
        }
    }

    //Hands out a blank asset, named after its path, where a placeholder stands in Resources/ beside the program.
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object, new()
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            if (!Directory.Exists(folder) || Directory.GetFiles(folder, Path.GetFileName(path) + ".*").Length == 0)
                return null;
            T asset = new T { name = Path.GetFileName(path) };
            if (asset is GameObject prefab)
                Host.objects.Remove(prefab);
            return asset;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour behaviour, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static readonly List<(Object target, float time)> doomed = new List<(Object, float)>();

        //Empties the scene and starts the clock and the input anew.
        public static void Clear()
        {
            objects.Clear();
            invokes.Clear();
            doomed.Clear();
            Physics.Clear();
            Input.axes.Clear();
            Time.time = 0;
            Application.requestedLevel = null;
            Application.quitRequested = false;
        }

        //An axis keeps its value until it is set again.
        public static void SetAxis(string axisName, float value) => Input.axes[axisName] = value;

        //One frame: the buttons named are down in it alone.
        public static void RunFrame(float deltaTime, params string[] buttonsDown)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Input.buttonsDown = buttonsDown;
            Each(b =>
            {
                if (!b.awoken)
                    b.Wake();
                if (!b.started)
                {
                    b.started = true;
                    b.Send("Start");
                }
            }, true);
            Each(b => b.Send("FixedUpdate"));
            Physics.Contacts();
            Each(b => b.Send("Update"));
            foreach (var call in invokes.Where(c => c.time <= Time.time).OrderBy(c => c.time).ToList())
            {
                invokes.Remove(call);
                if (call.behaviour)
                    call.behaviour.Send(call.method);
            }
            foreach (var doom in doomed.Where(d => d.time <= Time.time).ToList())
            {
                doomed.Remove(doom);
                Object.DestroyNow(doom.target);
            }
        }

        //Each enabled behaviour on an active object, asked again before each call.
        static void Each(Action<MonoBehaviour> message, bool starting = false)
        {
            foreach (MonoBehaviour behaviour in objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList())
                if (behaviour && behaviour.enabled && behaviour.gameObject.activeInHierarchy && (starting || behaviour.started))
                    message(behaviour);
        }
    }
}
