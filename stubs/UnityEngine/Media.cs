// Stand-in for the game engine's (Unity 4 API) media parts: WWW (file:// only), Texture, audio,
// Animation and BoxCollider. Nothing is drawn or heard; they keep the state the scripts read.
using System;
using System.IO;
namespace UnityEngine {
// It reads the file at once, so a coroutine waiting on it goes on at the next frame.
public class WWW {
    readonly byte[] bytes;
    public readonly string error;
    public WWW (string url) {
        try{
            if(!url.StartsWith("file://")){
                throw new NotSupportedException("only file:// is served here: " + url);
            }
            bytes = File.ReadAllBytes(url.Substring(7));
        }catch(Exception e){
            error = e.Message;
        }
    }
    public Texture texture { get { return new Texture(bytes); } }
}
// The width and height of a PNG, read from its header.
public class Texture : Object {
    public readonly int width, height;
    internal Texture (byte[] png) {
        width = png[16] << 24 | png[17] << 16 | png[18] << 8 | png[19];
        height = png[20] << 24 | png[21] << 16 | png[22] << 8 | png[23];
    }
}
public class AudioClip : Object {
}
public class AudioSource : Behaviour {
    public AudioClip clip;
    public bool isPlaying { get; private set; }
    public void Play () {
        isPlaying = true;
    }
    public void Stop () {
        isPlaying = false;
    }
}
// Each clip plays for one real second.
public class Animation : Behaviour {
    string clip;
    float end;
    public void Play (string animation) {
        clip = animation;
        end = Time.realtimeSinceStartup + 1;
    }
    public bool IsPlaying (string animation) {
        return clip == animation && Time.realtimeSinceStartup < end;
    }
}
public class BoxCollider : Behaviour {
}
}
