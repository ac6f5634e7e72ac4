// Stand-in for the UI toolkit (NGUI 2 API): its widgets and NGUITools, with the members the scripts
// call. Nothing is drawn; a widget keeps what it would show.
using System;
using UnityEngine;
public class UIWidget : MonoBehaviour {
    public float alpha = 1;
    // Whole pixels: position and size rounded.
    public virtual void MakePixelPerfect () {
        Vector3 p = transform.localPosition, s = transform.localScale;
        transform.localPosition = new Vector3(MathF.Round(p.x),MathF.Round(p.y),MathF.Round(p.z));
        transform.localScale = new Vector3(MathF.Round(s.x),MathF.Round(s.y),1);
    }
}
public class UILabel : UIWidget {
    public string text;
}
public class UISprite : UIWidget {
    public string spriteName;
    public float fillAmount = 1;
    public void ChangeSprite (string name, Vector3 size) {
        spriteName = name;
        transform.localScale = size;
    }
}
public class UITexture : UIWidget {
    public Texture mainTexture;
    public override void MakePixelPerfect () {
        base.MakePixelPerfect();
        transform.localScale = new Vector3(mainTexture.width,mainTexture.height,1);
    }
}
public static class NGUITools {
    public static void SetActive (GameObject go, bool state) {
        go.SetActive(state);
    }
}
