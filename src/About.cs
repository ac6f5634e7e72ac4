/*
 * Shows the About screen: Start loads About.png from streaming assets into aboutTex, then plays
 * the tweens with input locked through UIManager.isClickButton. AnimaFinish acts on curButton:
 * after "init" it unlocks input, and after "Return" it goes back to the main menu and destroys the
 * panel. ButtonMessage ignores clicks while input is locked.
 */
using UnityEngine;
using System.Collections;
public class About : MonoBehaviour {
    public UITweener[] tween;
    public UITexture aboutTex;
    string curButton = "init";
    IEnumerator Start () {
        string url;
        if(Application.platform == RuntimePlatform.Android){
            url = Application.streamingAssetsPath+"/About.png";
        }else{
            url = "file://"+Application.streamingAssetsPath+"/About.png";
        }
        
        WWW www = new WWW(url);
        yield return www;
        if(www.error == null){
            aboutTex.mainTexture =  www.texture;
            aboutTex.MakePixelPerfect();
        }
        UIManager.isClickButton = true;
        foreach(UITweener ut in tween){
            ut.Toggle();
        }
    }
    void AnimaFinish () {
        switch(curButton){
        case "init":
            UIManager.isClickButton = false;
            break;
        case "Return":
            UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.MainMenu);
            Destroy(gameObject);
            break;
        }
        curButton = string.Empty;
    }
    void ButtonMessage (string name) {
        if(UIManager.isClickButton){
            return;
        }
        curButton = name;
        UIManager.isClickButton = true;
        switch(name){
        case "Return":
            foreach(UITweener ut in tween){
                ut.Toggle();
            }
            break;
        }
    }
}
