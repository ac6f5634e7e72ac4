// Stand-in for the game engine's (Unity 4 API) Vector3 and Quaternion: the members the scripts call.
namespace UnityEngine {
public struct Vector3 {
    public float x, y, z;
    public Vector3 (float x, float y, float z) {
        this.x = x;
        this.y = y;
        this.z = z;
    }
    public static Vector3 one { get { return new Vector3(1,1,1); } }
    public static Vector3 operator + (Vector3 a, Vector3 b) {
        return new Vector3(a.x+b.x,a.y+b.y,a.z+b.z);
    }
    public static Vector3 operator - (Vector3 a, Vector3 b) {
        return new Vector3(a.x-b.x,a.y-b.y,a.z-b.z);
    }
    public static Vector3 Lerp (Vector3 a, Vector3 b, float t) {
        return new Vector3(a.x+(b.x-a.x)*t,a.y+(b.y-a.y)*t,a.z+(b.z-a.z)*t);
    }
}
// Only Euler is called, so a rotation is kept as its Euler angles.
public struct Quaternion {
    internal Vector3 euler;
    public static Quaternion Euler (float x, float y, float z) {
        return new Quaternion{euler = new Vector3(x,y,z)};
    }
}
}
