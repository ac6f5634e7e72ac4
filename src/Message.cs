using UnityEngine;
public class Message : MonoBehaviour {
    GameObject target;
    string method;
    float hideTime;
    static GameObject Label (string name, string text, Transform parent) {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        go.AddComponent<UILabel>().text = text;
        return go;
    }
    // Positive or Negative, sent to target as method, closes the dialog.
    public static void TipDialog (string title, string content, GameObject target, string method) {
        GameObject dialog = Label("TipDialog",title,UIManager.UIManagerScript.uiParent);
        Label("Content",content,dialog.transform);
        Label("Positive","Positive",dialog.transform);
        Label("Negative","Negative",dialog.transform);
        Message m = dialog.AddComponent<Message>();
        m.target = target;
        m.method = method;
    }
    // Shows for 2 real seconds, since the game may be frozen.
    public static void TipMessage (string content) {
        GameObject tip = Label("TipMessage",content,UIManager.UIManagerScript.uiParent);
        tip.AddComponent<Message>().hideTime = Time.realtimeSinceStartup + 2;
    }
    void Update () {
        if(hideTime > 0 && Time.realtimeSinceStartup >= hideTime){
            Destroy(gameObject);
        }
    }
    void ButtonMessage (string name) {
        target.SendMessage(method,name);
        Destroy(gameObject);
    }
}
