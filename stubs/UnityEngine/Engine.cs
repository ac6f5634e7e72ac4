// Stand-in for the game engine (Unity 4 API): its frame loop, Time, Application, Random and PlayerPrefs.
// The host steps frames with Engine.Frame; real time moves with the frames, so runs repeat exactly.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
namespace UnityEngine {
public static class Engine {
    internal static readonly List<GameObject> objects = new List<GameObject>();
    internal static readonly List<MonoBehaviour> fresh = new List<MonoBehaviour>();
    internal static readonly List<GameObject> dead = new List<GameObject>();
    static readonly List<MonoBehaviour> live = new List<MonoBehaviour>();
    static readonly List<KeyValuePair<MonoBehaviour,IEnumerator>> routines = new List<KeyValuePair<MonoBehaviour,IEnumerator>>();
    internal static int frameCount;
    // One frame: Awake then Start of the new components on active objects, Update of every active,
    // enabled behaviour, the coroutines, then what was destroyed goes.
    public static void Frame (float seconds) {
        frameCount++;
        Time.frame = seconds;
        Time.realtimeSinceStartup += seconds;
        MonoBehaviour[] born = fresh.FindAll(b => b.gameObject.activeInHierarchy).ToArray();
        fresh.RemoveAll(born.Contains);
        foreach(MonoBehaviour b in born){
            b.Call("Awake", null);
        }
        foreach(MonoBehaviour b in born){
            live.Add(b);
            b.Call("Start", null);
        }
        foreach(MonoBehaviour b in live.ToArray()){
            if(b.enabled && b.gameObject.activeInHierarchy){
                b.Call("Update", null);
            }
        }
        foreach(KeyValuePair<MonoBehaviour,IEnumerator> r in routines.ToArray()){
            AsyncOperation wait = r.Value.Current as AsyncOperation;
            if(wait == null || wait.isDone){
                routines.Remove(r);
                Run(r.Key, r.Value);
            }
        }
        while(dead.Count > 0){
            GameObject g = dead[0];
            dead.RemoveAt(0);
            if(g.destroyed){
                continue;
            }
            g.destroyed = true;
            dead.AddRange(g.transform.children.Select(c => c.gameObject));
            foreach(MonoBehaviour b in g.components.OfType<MonoBehaviour>()){
                b.Call("OnDestroy", null);
                live.Remove(b);
                fresh.Remove(b);
            }
            routines.RemoveAll(r => r.Key.gameObject == g);
            objects.Remove(g);
            g.transform.parent = null;
        }
    }
    internal static void Run (MonoBehaviour owner, IEnumerator routine) {
        try{
            if(routine.MoveNext()){
                routines.Add(new KeyValuePair<MonoBehaviour,IEnumerator>(owner, routine));
            }
        }catch(Exception e){
            Console.WriteLine(e);
        }
    }
    // A new start of the program within this process: no objects, time running, saved data read again.
    public static void Clear () {
        objects.Clear();
        fresh.Clear();
        dead.Clear();
        live.Clear();
        routines.Clear();
        Time.timeScale = 1;
        PlayerPrefs.data = null;
    }
}
public static class Time {
    internal static float frame;
    public static float timeScale = 1;
    public static float deltaTime { get { return frame * timeScale; } }
    public static float realtimeSinceStartup { get; internal set; }
}
public enum RuntimePlatform { LinuxPlayer, Android }
public static class Application {
    public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
    public static string streamingAssetsPath {
        get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); }
    }
    // Scenes are not written, so loading one only takes a frame.
    public static AsyncOperation LoadLevelAsync (string levelName) {
        return new AsyncOperation();
    }
}
public class AsyncOperation {
    readonly int start = Engine.frameCount;
    public bool isDone { get { return Engine.frameCount > start; } }
}
public static class Random {
    static readonly System.Random r = new System.Random();
    public static int Range (int min, int max) {
        return r.Next(min, max);
    }
}
// Kept in a file beside the program, a "key=value" line each.
public static class PlayerPrefs {
    static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
    internal static Dictionary<string,int> data;
    static Dictionary<string,int> Data {
        get {
            if(data == null){
                data = !File.Exists(file) ? new Dictionary<string,int>()
                    : File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(kv => kv[0], kv => int.Parse(kv[1]));
            }
            return data;
        }
    }
    public static int GetInt (string key) {
        int v;
        Data.TryGetValue(key, out v);
        return v;
    }
    public static void SetInt (string key, int value) {
        Data[key] = value;
    }
    public static void Save () {
        File.WriteAllLines(file, Data.Select(kv => kv.Key + "=" + kv.Value));
    }
}
}
