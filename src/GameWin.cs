/*
 * Victory panel. Start advances UIManager.curLevelID, unlocks that level and saves, then freezes
 * scaled time and plays the intro tweens with input locked. Once AnimaFinish's "init" step unlocks
 * input, ChangeEnemy counts each of six kill tallies up toward UIManager.enemyNum on real time,
 * and the music stops when all six have arrived. "Return" and "Next" play the panel out.
 * AnimaFinish then runs a coroutine that loads the "Null" level, tears down the game HUD and opens
 * MainMenu or SelectPlane. OnDestroy restores the time scale and unlocks input.
 */
using UnityEngine;
using System.Collections;
public class GameWin : IgnoreTimeScale {
    int[] curEnemyNum = new int[6];
    public UITweener[] tween;
    public UILabel scoreLabel;
    public UILabel goldLabel;
    public UISprite[] enemySprite;
    public UISprite[] xSprite;
    public UILabel[] enemeLabel;
    string curButton;
    float t;
    AsyncOperation async;
    void Start () {
        AdunionIns.Instance.CloseBannerAdCs();
        AdunionIns.Instance.ShowBannerAdCs(1);
        AdunionIns.Instance.ShowFullScreenAdCs("gamegift");
        // This test uses the level just beaten, before the increment below.
        if(UIManager.curLevelID >= 7){
            UIManager.FacilityValue++;
        }
        scoreLabel.text = UIManager.score.ToString();
        goldLabel.text = "c"+UIManager.golds.ToString();
        curButton = "init";
        Time.timeScale = 0;
        UIManager.isClickButton = true;
        foreach(UITweener ut in tween){
            ut.Toggle();
        }
        // levelUnlock must have an entry at curLevelID + 1. For example, beating level 3 unlocks
        // index 4.
        UIManager.curLevelID ++;
        UIManager.levelUnlock[UIManager.curLevelID] = 1;
        UIManager.UIManagerScript.SaveData();
    }
    void Update () {
        // The labels are rewritten every frame, and gold is shown with a "c" prefix.
        scoreLabel.text = UIManager.score.ToString();
        goldLabel.text = "c"+UIManager.golds.ToString();
        ChangeEnemy();
    }
    /// <summary>
    /// Tallies only run while input is unlocked, so they start after the intro tweens and freeze
    /// once a button is pressed.
    /// </summary>
    void ChangeEnemy () {
        if(!UIManager.isClickButton){
            // With the factor of 8, any frame longer than about 6 ms passes the 0.05 threshold. At
            // 60 fps, that is one step per frame, so a tally of 30 takes about half a second.
            t += UpdateRealTimeDelta() * 8;
            if(t > 0.05f){
                t = 0;
                for(int i = 0; i < 6; i++){
                    if(curEnemyNum[i] < UIManager.enemyNum[i]){
                        curEnemyNum[i] ++;
                    }
                }
            }
            for(int i = 0; i < enemeLabel.Length; i++){
                enemeLabel[i].text = curEnemyNum[i].ToString();
            }
            // audio.Stop keeps being called every frame once all six tallies have reached their
            // targets.
            for(int i = 0; i < 6; i++){
                if(curEnemyNum[i] < UIManager.enemyNum[i]){
                    return;
                }
            }
            audio.Stop();
        }
    }
    /// <summary>
    /// The "Return" and "Next" cases start coroutines that outlive this call. curButton is cleared
    /// right away in either case.
    /// </summary>
    void AnimaFinish () {
        switch(curButton){
        case "init":
            if(UIManager.playMusic){
                audio.Play();
            }
            UIManager.isClickButton = false;
            break;
        case "Return":
            StartCoroutine(Return());
            break;
        case "Next":
            StartCoroutine(Load());
            break;
        }
        curButton = string.Empty;
    }
    void OnDestroy () {
        Time.timeScale = 1;
        UIManager.isClickButton = false;
    }
    
    /// <summary>
    /// Waits for the "Null" load, then destroys the "GameRun(Clone)" HUD and this panel,
    /// reactivates uiAnimaObj, places the tagged camera and opens SelectPlane. Return differs only
    /// in opening MainMenu.
    /// </summary>
    IEnumerator Load(){
		async = Application.LoadLevelAsync("Null");
        yield return async;
        Destroy(UIManager.UIManagerScript.uiParent.FindChild("GameRun(Clone)").gameObject);
        Destroy(gameObject);
        UIManager.uiAnimaObj.SetActiveRecursively(true);
        Transform tra = GameObject.FindGameObjectWithTag("uiAnimaCameraTag").transform;
        tra.position = new Vector3(-342.4666f,-303.0403f,-1037.841f);
        tra.rotation = Quaternion.Euler(334.1082f,9.640488f,4.180994f);
        UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.SelectPlane);
    }
    IEnumerator Return(){
		async = Application.LoadLevelAsync("Null");
        yield return async;
        Destroy(UIManager.UIManagerScript.uiParent.FindChild("GameRun(Clone)").gameObject);
        Destroy(gameObject);
        UIManager.uiAnimaObj.SetActiveRecursively(true);
        Transform tra = GameObject.FindGameObjectWithTag("uiAnimaCameraTag").transform;
        tra.position = new Vector3(-342.4666f,-303.0403f,-1037.841f);
        tra.rotation = Quaternion.Euler(334.1082f,9.640488f,4.180994f);
        UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.MainMenu);
    }
    /// <summary>
    /// Locks input before the tweens play out, so a second click cannot replace curButton before
    /// AnimaFinish reads it.
    /// </summary>
    void ButtonMessage (string name) {
        if(UIManager.isClickButton){
            return;
        }
        curButton = name;
        UIManager.isClickButton = true;
        switch(name){
        case "Return":
            audio.Stop();
            foreach(UITweener ut in tween){
                ut.Toggle();
            }
            break;
        case "Next":
            audio.Stop();
            foreach(UITweener ut in tween){
                ut.Toggle();
            }
            break;
        }
    }
}
