// The host's part, as the engine's editor would make it: the scene and the screen prefabs, built in
// code since no scene files are written.
using System;
using UnityEngine;
public static class Scene {
    static T Add<T> (string name, Transform parent) where T : Component, new() {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        return go.AddComponent<T>();
    }
    static GameObject Prefab (string name, Func<GameObject> build) {
        GameObject prefab = new GameObject(name);
        prefab.SetActive(false);
        prefab.build = build;
        return prefab;
    }
    static UITweener[] PageTween (GameObject page) {
        TweenPosition tp = page.AddComponent<TweenPosition>();
        tp.from = new Vector3(0,800,0);
        tp.duration = 0.5f;
        tp.enabled = false;
        tp.eventReceiver = page;
        tp.callWhenFinished = "AnimaFinish";
        return new UITweener[]{tp};
    }
    // The scene, then one frame, in which the engine wakes it.
    public static void Build () {
        UIManager ui = Add<UIManager>("UI Root", null);
        ui.gameObject.AddComponent<AudioSource>();
        ui.uiParent = new GameObject("Panel").transform;
        ui.uiParent.parent = ui.transform;
        ui.music = new AudioClip[4];
        for(int i = 0; i < 4; i++){
            ui.music[i] = new AudioClip{name = "Music" + i};
        }
        ui.uiAnima = new GameObject("uiAnima");
        GameObject camera = new GameObject("Camera");
        camera.tag = "uiAnimaCameraTag";
        camera.transform.parent = ui.uiAnima.transform;
        PCManager plane = Add<PCManager>("Plane", null);
        plane.pc = new PC[]{new PC{fireType = 0}, new PC{fireType = 1}, new PC{fireType = 2}};
        ui.uiPrefab = new GameObject[8];
        foreach(string plain in new string[]{"MainMenu", "SelectPlane", "GamePause"}){
            ui.uiPrefab[(int)Enum.Parse(typeof(UIManager.UISTATE), plain)] = Prefab(plain, () => new GameObject(plain));
        }
        ui.uiPrefab[(int)UIManager.UISTATE.About] = Prefab("About", About);
        ui.uiPrefab[(int)UIManager.UISTATE.Achievement] = Prefab("Achievement", Achievement);
        ui.uiPrefab[(int)UIManager.UISTATE.GameRun] = Prefab("GameRun", GameRun);
        ui.uiPrefab[(int)UIManager.UISTATE.GameFail] = Prefab("GameFail", GameFail);
        ui.uiPrefab[(int)UIManager.UISTATE.GameWin] = Prefab("GameWin", GameWin);
        Engine.Frame(0);
    }
    static GameObject About () {
        About about = Add<About>("About", null);
        about.tween = PageTween(about.gameObject);
        about.aboutTex = Add<UITexture>("AboutTex", about.transform);
        return about.gameObject;
    }
    static GameObject Achievement () {
        Achievement a = Add<Achievement>("Achievement", null);
        a.tween = PageTween(a.gameObject);
        a.group = new Group[2];
        for(int g = 0; g < 2; g++){
            Group group = a.group[g] = new Group{obj = new GameObject("Group" + g), itemTP = new TweenPosition[5], starSprite = new UISprite[5], bgSprite = new UISprite[5]};
            group.obj.transform.parent = a.transform;
            group.obj.SetActive(g == 0);
            for(int i = 0; i < 5; i++){
                group.bgSprite[i] = Add<UISprite>("Item" + i, group.obj.transform);
                group.bgSprite[i].spriteName = "bg";
                group.starSprite[i] = Add<UISprite>("Star", group.bgSprite[i].transform);
                group.starSprite[i].spriteName = "star";
                TweenPosition tp = group.itemTP[i] = group.bgSprite[i].gameObject.AddComponent<TweenPosition>();
                tp.duration = 0.3f;
                tp.enabled = false;
                tp.eventReceiver = i == 0 ? a.gameObject : null;
                tp.callWhenFinished = "AnimaFinish";
            }
        }
        a.button = new UISprite[]{Add<UISprite>("Next", a.transform)};
        return a.gameObject;
    }
    static GameObject GameRun () {
        GameRun run = Add<GameRun>("GameRun", null);
        Transform t = run.transform;
        run.lifeLabel = Add<UILabel>("Life", t);
        run.goldLabel = Add<UILabel>("Gold", t);
        run.scoreLabel = Add<UILabel>("Score", t);
        run.bloodObj = new GameObject("Needle").transform;
        run.bloodObj.parent = t;
        run.bloodSprite = Add<UISprite>("BloodFlash", t);
        run.fireSprite = Add<UISprite>("Fire", t);
        run.skillLabel = new UILabel[4];
        run.propBox = new BoxCollider[4];
        run.propWaitSprite = new UISprite[4];
        for(int i = 0; i < 4; i++){
            run.skillLabel[i] = Add<UILabel>("Skill0" + (i+1), t);
            run.propBox[i] = run.skillLabel[i].gameObject.AddComponent<BoxCollider>();
            run.propWaitSprite[i] = Add<UISprite>("Wait", run.skillLabel[i].transform);
            run.propWaitSprite[i].fillAmount = 0;
        }
        run.skillTipTT = Add<TweenTransform>("SkillTip", t);
        run.skillTipTT.from = new GameObject("TipOut").transform;
        run.skillTipTT.from.localPosition = new Vector3(-400,0,0);
        run.skillTipTT.to = new GameObject("TipIn").transform;
        run.skillTipTT.from.parent = run.skillTipTT.to.parent = t;
        run.skillTipTT.duration = 0.3f;
        run.skillTipTT.enabled = false;
        run.skillTipTT.transform.localPosition = run.skillTipTT.from.localPosition;
        run.skillTipSprite = Add<UISprite>("TipSprite", run.skillTipTT.transform);
        run.skillTipBG = Add<UISprite>("TipBG", run.skillTipTT.transform);
        run.skillTipName = Add<UISprite>("TipName", run.skillTipTT.transform);
        run.superGiftObj = Prefab("SuperGift", () => new GameObject("SuperGift"));
        return run.gameObject;
    }
    static GameObject GameFail () {
        GameFail fail = Add<GameFail>("GameFail", null);
        fail.gameObject.AddComponent<AudioSource>();
        fail.tween = PageTween(fail.gameObject);
        fail.timerLabel = Add<UILabel>("Timer", fail.transform);
        fail.timerLabel.text = "10";
        fail.ResurgenceSprite = Add<UISprite>("Resurgence", fail.transform);
        GetGold getGold = Add<GetGold>("GetGold", fail.transform);
        getGold.anima = getGold.gameObject.AddComponent<Animation>();
        fail.getGold = getGold.gameObject;
        return fail.gameObject;
    }
    static GameObject GameWin () {
        GameWin win = Add<GameWin>("GameWin", null);
        win.gameObject.AddComponent<AudioSource>();
        win.tween = PageTween(win.gameObject);
        win.scoreLabel = Add<UILabel>("Score", win.transform);
        win.goldLabel = Add<UILabel>("Gold", win.transform);
        win.enemeLabel = new UILabel[6];
        for(int i = 0; i < 6; i++){
            win.enemeLabel[i] = Add<UILabel>("Enemy" + i, win.transform);
        }
        return win.gameObject;
    }
}
