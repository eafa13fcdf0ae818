// Stand-in for the Unity engine: the frame loop, scenes, time, input, player prefs and the log.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>The host's own calls: the scenes in build order, launch and one frame.</summary>
    public static class Host
    {
        public static readonly List<(string name, Action build)> Scenes = new();
        public static readonly List<GameObject> Objects = new();
        public static bool Running { get; internal set; }
        internal static readonly Dictionary<GameObject, float> due = new();
        internal static int? pending;
        static HashSet<(BoxCollider, BoxCollider)> touching = new();

        /// <summary>Everything gone, time 0, the saved prefs read again and scene 0 loaded.</summary>
        public static void Launch()
        {
            foreach (var o in Objects.ToArray()) Object.Destroy(o);
            due.Clear();
            Time.time = 0;
            Time.timeScale = 1;
            PlayerPrefs.Load();
            Running = true;
            Build(0);
        }

        static void Build(int level)
        {
            pending = null;
            Application.loadedLevel = level;
            Application.loadedLevelName = Scenes[level].name;
            Scenes[level].build();
        }

        public static void Frame(float seconds)
        {
            if (pending is int level)
            {
                foreach (var o in Objects.Where(o => !o.kept).ToArray()) Object.Destroy(o);
                Build(level);
                foreach (var o in Objects.ToArray()) o.SendAll("OnLevelWasLoaded", level);
            }
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;

            var live = Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().ToArray();
            foreach (var b in live.Where(b => b.enabled && !b.started && !b.destroyed)) { b.started = true; b.Send("Start"); }
            foreach (var b in live.Where(b => b.enabled && b.started && !b.destroyed)) b.Send("Update");

            foreach (var o in Objects.Where(o => o.activeInHierarchy))
                if (o.GetComponent<Rigidbody>() is Rigidbody body) o.transform.position = o.transform.position + body.velocity * Time.deltaTime;
            var boxes = Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<BoxCollider>()).Where(b => b != null).ToArray();
            var now = new HashSet<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < boxes.Length; i++)
                for (int j = i + 1; j < boxes.Length; j++)
                {
                    BoxCollider a = boxes[i], b = boxes[j];
                    if (a.GetComponent<Rigidbody>() == null && b.GetComponent<Rigidbody>() == null || !a.Overlaps(b)) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    a.gameObject.SendAll("OnCollisionEnter", new Collision { gameObject = b.gameObject });
                    b.gameObject.SendAll("OnCollisionEnter", new Collision { gameObject = a.gameObject });
                }
            touching = now;

            foreach (var d in due.Where(d => d.Value <= Time.time).ToArray())
            {
                due.Remove(d.Key);
                if (d.Key) Object.Destroy(d.Key);
            }
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static string loadedLevelName { get; internal set; }

        /// <summary>The load happens at the start of the next frame.</summary>
        public static void LoadLevel(int index) => Host.pending = index;
        public static void LoadLevel(string name) => Host.pending = Host.Scenes.FindIndex(s => s.name == name);
        public static bool CanStreamedLevelBeLoaded(int index) => index >= 0 && index < Host.Scenes.Count;

        public static void Quit()
        {
            if (!Host.Running) return;
            Host.Running = false;
            foreach (var o in Host.Objects.ToArray()) o.SendAll("OnApplicationQuit");
        }
    }

    public static class Input
    {
        static readonly Dictionary<string, float> axes = new();
        public static void SetAxis(string name, float value) => axes[name] = value;
        public static float GetAxis(string name) => axes.GetValueOrDefault(name);
    }

    /// <summary>Ints kept in memory; Save() writes them to a file that a later launch reads back.</summary>
    public static class PlayerPrefs
    {
        public static string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.DoNotVerify), "cruiser", "PlayerPrefs.txt");
        static readonly Dictionary<string, int> values = new();

        internal static void Load()
        {
            values.Clear();
            if (!File.Exists(path)) return;
            foreach (var line in File.ReadAllLines(path))
                values[line.Split('=')[0]] = int.Parse(line.Split('=')[1]);
        }

        public static bool HasKey(string key) => values.ContainsKey(key);
        public static int GetInt(string key, int defaultValue) => values.GetValueOrDefault(key, defaultValue);
        public static void SetInt(string key, int value) => values[key] = value;

        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            File.WriteAllLines(path, values.Select(v => v.Key + "=" + v.Value));
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}
