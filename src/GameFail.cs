/*
 * Game-over panel. It sets Time.timeScale to 0, so its countdown and sprite flash run on the
 * real-time delta that IgnoreTimeScale provides. After the intro tweens unlock input, a counter
 * runs down from 10. When it reaches zero, the panel plays out as if Restart were pressed. Revive
 * goes through a gold-cost dialog whose callback, ResurgenceMessage1, plays the panel out with
 * curButton still "Resurgence". AnimaFinish then revives the player, or starts a coroutine that
 * loads the "Null" level, tears down the game HUD and opens SelectPlane or MainMenu. OnDestroy
 * restores the time scale and unlocks input.
 */
using UnityEngine;
using System.Collections;
public class GameFail : IgnoreTimeScale {
    public GameObject getGold;
    public UITweener[] tween;
    public UILabel timerLabel;
    public UILabel goldLabel;
    public UISprite ResurgenceSprite;
    string curButton;
    float t;
    /// <summary>
    /// Displayed seconds remaining. Each tick in Update takes more than 2 real seconds, so going
    /// from 10 to 0 takes about 20 seconds.
    /// </summary>
    int timer = 10;
    bool pause;
    float thisDeltaTime;
    float addTime;
    bool changeSprite;
    AsyncOperation async;
    void Start(){
        NGUITools.SetActive(getGold,false);
        AdunionIns.Instance.CloseBannerAdCs();
        AdunionIns.Instance.ShowBannerAdCs(1);
        AdunionIns.Instance.ShowFullScreenAdCs("gamegift");
        curButton = "init";
        // With the time scale at 0, scaled game time stops while the panel is open. OnDestroy sets
        // it back to 1.
        Time.timeScale = 0;
        UIManager.isClickButton = true;
        foreach(UITweener ut in tween){
            ut.Toggle();
        }
    }
    void AnimaFinish () {
        switch(curButton){
        case "init":
            UIManager.isClickButton = false;
            if(UIManager.playMusic){
                audio.Play();
            }
            break;
        case "Restart":
            StartCoroutine(Restart());
            break;
        case "Return":
            StartCoroutine(Return());
            break;
        // The order matters: the boss is finished if UIManager.bossOver is set, the skill is fired
        // and bullets are cleared before the player is reset to the birth state with one life.
        // Destroy is deferred to the end of the frame, so the state changes after it still run,
        // and OnDestroy then restores the time scale.
        case "Resurgence":
            if(UIManager.bossOver){
                UIManager.UIManagerScript.BossDead();
            }
            PCManager.PCManagerScript.Skill();
            PCManager.PCManagerScript.DestroyBullet();
            UIManager.ChangeAchievement(3);
            Destroy(gameObject);
            UIManager.UIManagerScript.uiState = UIManager.UISTATE.GameRun;
            PCManager.PCManagerScript.pcState = PCManager.PCSTATE.birth;
            PCManager.life = 1;
            UIManager.UIManagerScript.SaveData();
            break;
        }
        // This runs for every curButton value, including the cases that start a level-load
        // coroutine.
        NGUITools.SetActive(getGold,true);
        curButton = string.Empty;
    }
    void ResurgenceMessage(string result){
        if(result == "Positive"){
            UIManager.isClickButton = true;
            foreach(UITweener ut in tween){
                ut.Toggle();
            }
        }else{
            pause = false;
            if(UIManager.playMusic){
                audio.Play();
            }
        }
    }
    void ResurgenceMessage1(string result){
        pause = false;
        if(UIManager.playMusic){
            audio.Play();
        }
        // Music resumes and the countdown restarts whatever the answer. The panel only plays out
        // when LessGold(2000) returns true; otherwise a low-coins tip is shown and the panel
        // stays.
        if(result == "Positive"){
            if(UIManager.LessGold(2000)){
                UIManager.isClickButton = true;
                foreach(UITweener ut in tween){
                    ut.Toggle();
                }
            }else{
                Message.TipMessage("Low Coins");
            }
        }
    }
    void OnDestroy () {
        Time.timeScale = 1;
        UIManager.isClickButton = false;
    }
    void Update () {
        // Time.timeScale is 0, so the real-time delta is the only one that advances here.
        thisDeltaTime = UpdateRealTimeDelta();
        AddSpriteFlash();
        // The countdown halts while the input lock is held or a revive dialog is open (pause).
        if(!UIManager.isClickButton && !pause){
            t += thisDeltaTime;
            // When the timer hits 0, curButton becomes "Restart" and the panel plays out, so
            // AnimaFinish runs the Restart coroutine. Setting isClickButton stops further ticks
            // and clicks.
            if(t > 2){
                t = 0;
                timer--;
                timerLabel.text = timer.ToString();
                if(timer <= 0){
                    audio.Stop();
                    curButton = "Restart";
                    foreach(UITweener ut in tween){
                        ut.Toggle();
                    }
                    UIManager.isClickButton = true;
                }
            }
        }
    }
    /// <summary>
    /// Swaps between two sprites, each with its own size, every 0.3 real seconds. It runs every
    /// frame, even while input is locked.
    /// </summary>
    void AddSpriteFlash () {
        addTime += thisDeltaTime;
        if(addTime > 0.3f){
            addTime = 0;
            changeSprite = !changeSprite;
        }
        if(changeSprite){
            ResurgenceSprite.ChangeSprite("resurgence1",new Vector3(230,85,1));
        }else{
            ResurgenceSprite.ChangeSprite("resurgence",new Vector3(201,57,1));
        }
        ResurgenceSprite.MakePixelPerfect();
    }
    void ButtonMessage (string name) {
        if(UIManager.isClickButton){
            return;
        }
        curButton = name;
        switch(name){
        case "Return":
            audio.Stop();
            UIManager.isClickButton = true;
            foreach(UITweener ut in tween){
                ut.Toggle();
            }
            break;
        case "Resurgence":
            // The dialog calls back ResurgenceMessage1 on this object. pause freezes the countdown
            // until that callback clears it.
            Message.TipDialog("Revive","full HP and revive in place!cost 2000 coins",gameObject,"ResurgenceMessage1");
            audio.Stop();
            pause = true;
            break;
        }
    }
    
    IEnumerator Restart(){
		// The coroutine waits for the load to finish before it destroys the "GameRun(Clone)" HUD
		// under uiParent and this panel, reactivates uiAnimaObj, places the camera tagged
		// uiAnimaCameraTag and opens SelectPlane. Return does the same but opens MainMenu.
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
}
