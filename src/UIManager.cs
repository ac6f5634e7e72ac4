using UnityEngine;
public class UIManager : MonoBehaviour {
    public enum UISTATE {MainMenu, SelectPlane, GameRun, GamePause, GameWin, GameFail, About, Achievement}
    public static UIManager UIManagerScript;
    public static bool isClickButton;
    public static bool playMusic = true;
    public static int golds;
    public static int score;
    public static int[] skillNum = new int[4];
    // Two pages of 5.
    public static int[] GameAchievement = new int[10];
    // 8 levels, and room for the one after the last, which GameWin unlocks.
    public static int[] levelUnlock = new int[9];
    public static int curLevelID;
    public static int FacilityValue;
    public static int[] enemyNum = new int[6];
    public static int ScreenNpcNum;
    public static bool bossOver;
    public static GameObject uiAnimaObj;
    public UISTATE uiState;
    public Transform uiParent;
    // One a UISTATE, indexed by it.
    public GameObject[] uiPrefab;
    public AudioClip[] music;
    public GameObject uiAnima;
    void Awake () {
        UIManagerScript = this;
        uiAnimaObj = uiAnima;
        golds = PlayerPrefs.GetInt("golds");
        curLevelID = PlayerPrefs.GetInt("curLevelID");
        FacilityValue = PlayerPrefs.GetInt("FacilityValue");
        Keep("skillNum",skillNum,false);
        Keep("levelUnlock",levelUnlock,false);
        Keep("GameAchievement",GameAchievement,false);
        levelUnlock[0] = 1;
    }
    static void Keep (string key, int[] values, bool save) {
        for(int i = 0; i < values.Length; i++){
            if(save){
                PlayerPrefs.SetInt(key+i,values[i]);
            }else{
                values[i] = PlayerPrefs.GetInt(key+i);
            }
        }
    }
    public void UpdateMenu (UISTATE state) {
        uiState = state;
        GameObject prefab = uiPrefab[(int)state];
        if(prefab != null){
            GameObject menu = Instantiate(prefab) as GameObject;
            menu.transform.parent = uiParent;
        }
    }
    public void PlayMusic (int i) {
        audio.clip = music[i];
        if(playMusic){
            audio.Play();
        }
    }
    public void Init () {
        score = 0;
        enemyNum = new int[6];
        ScreenNpcNum = 0;
        bossOver = false;
        PCManager.blood = 100;
    }
    public void SaveData () {
        PlayerPrefs.SetInt("golds",golds);
        PlayerPrefs.SetInt("curLevelID",curLevelID);
        PlayerPrefs.SetInt("FacilityValue",FacilityValue);
        Keep("skillNum",skillNum,true);
        Keep("levelUnlock",levelUnlock,true);
        Keep("GameAchievement",GameAchievement,true);
        PlayerPrefs.Save();
    }
    public static bool LessGold (int n) {
        if(golds < n){
            return false;
        }
        golds -= n;
        return true;
    }
    public static void ChangeAchievement (int i) {
        GameAchievement[i] = 1;
    }
    // The boss is down, so the level is won.
    public void BossDead () {
        UpdateMenu(UISTATE.GameWin);
    }
}
