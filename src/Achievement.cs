/*
 * Shows a two-page achievement list whose pages slide in and out. Change sets the page button
 * sprite and lights or dims each star from UIManager.GameAchievement. PlayTP slides a page's rows
 * horizontally. curButton chains the steps in AnimaFinish: "init" slides the first page in, "play"
 * hides the old page, shows the new one and slides it in, and "playOver" unlocks input. Input
 * stays locked through UIManager.isClickButton from the start of a transition until "playOver".
 */
using UnityEngine;
/// <summary>
/// One page: its root object, one position tween per row, and a star sprite and background sprite
/// per achievement slot. starSprite and bgSprite are indexed together, so bgSprite must be at least
/// as long as starSprite.
/// </summary>
[System.Serializable]
public class Group{
    public GameObject obj;
    public TweenPosition[] itemTP;
    public UISprite[] starSprite;
    public UISprite[] bgSprite;
}
public class Achievement : MonoBehaviour {
    public UITweener[] tween;
    public Group[] group;
    public UISprite[] button;
    string curButton;
    int prePage;
    int curPage;
    void Start () {
        curButton = "init";
        Change();
        UIManager.isClickButton = true;
        foreach(UITweener ut in tween){
            ut.Toggle();
        }
    }
    /// <summary>
    /// Rows are stacked 100 units apart from y = 200, so row 3 sits at y = -100. With inv false the
    /// rows slide in from x = -450 to 0; with inv true they slide out from 0 to 450. Reset restarts
    /// each tween from its new endpoints.
    /// </summary>
    void PlayTP(bool inv,int page){
        if(!inv){
            for(int i = 0; i < group[page].itemTP.Length; i++){
                group[page].itemTP[i].from = new Vector3(-450,-i*100+200,0);
                group[page].itemTP[i].to = new Vector3(0,-i*100+200,0);
                group[page].itemTP[i].Reset();
                group[page].itemTP[i].enabled = true;
            }
        }else{
            for(int i = 0; i < group[page].itemTP.Length; i++){
                group[page].itemTP[i].from = new Vector3(0,-i*100+200,0);
                group[page].itemTP[i].to = new Vector3(450,-i*100+200,0);
                group[page].itemTP[i].Reset();
                group[page].itemTP[i].enabled = true;
            }
        }
    }
    /// <summary>
    /// Each page covers five achievement slots, so star i on page curPage reads GameAchievement[i +
    /// curPage*5]. For example, page 1, star 2 reads index 7. A value of 1 shows the star at full
    /// background alpha; any other value hides it and halves the alpha.
    /// </summary>
    void Change () {
        if(curPage == 0){
            button[0].ChangeSprite("down",new Vector3(96,36,1));
        }else{
            button[0].ChangeSprite("up",new Vector3(96,36,1));
        }
        button[0].MakePixelPerfect();
        for(int i = 0; i < group[curPage].starSprite.Length; i++){
            if(UIManager.GameAchievement[i+curPage*5] == 1){
                group[curPage].starSprite[i].enabled = true;
                group[curPage].bgSprite[i].alpha = 1;
            }else{
                group[curPage].starSprite[i].enabled = false;
                group[curPage].bgSprite[i].alpha = 0.5f;
            }
        }
    }
    void AnimaFinish () {
        switch(curButton){
        case "init":
            PlayTP(false,curPage);
            curButton = "playOver";
            break;
        case "playOver":
            UIManager.isClickButton = false;
            curButton = string.Empty;
            break;
        case "play":
            NGUITools.SetActive(group[prePage].obj,false);
            NGUITools.SetActive(group[curPage].obj,true);
            PlayTP(false,curPage);
            curButton = "playOver";
            break;
        case "Return":
            UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.MainMenu);
            Destroy(gameObject);
            break;
        }
    }
    void ButtonMessage (string name) {
        if(UIManager.isClickButton){
            return;
        }
        curButton = name;
        switch(name){
        case "Return":
            UIManager.isClickButton = true;
            foreach(UITweener ut in tween){
                ut.Toggle();
            }
            break;
        // Only pages 0 and 1 are used. The old page slides out, and Change updates the new page's
        // stars before AnimaFinish's "play" step makes it visible. prePage keeps the page to hide.
        case "Next":
            UIManager.isClickButton = true;
            prePage = curPage;
            if(curPage == 0){
                PlayTP(true,curPage);
                curButton = "play";
                curPage = 1;
            }else{
                PlayTP(true,curPage);
                curButton = "play";
                curPage = 0;
            }
            Change();
            break;
        }
    }
}
