using UnityEngine;
[System.Serializable]
public class PC{
    public int fireType;
    public int fireLevel;
}
public class PCManager : MonoBehaviour {
    public enum PCSTATE {birth, fly}
    const int topFireLevel = 3;
    public static int life;
    public static int blood = 100;
    public static PCManager PCManagerScript;
    public PC[] pc;
    public int currentPC;
    public PCSTATE pcState;
    public int wingman;
    void Awake () {
        PCManagerScript = this;
    }
    void Update () {
        if(pcState == PCSTATE.birth){
            blood = 100;
            pcState = PCSTATE.fly;
        }
    }
    public void Skill () {
        foreach(GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy")){
            Destroy(enemy);
        }
        UIManager.ScreenNpcNum = 0;
    }
    public void DestroyBullet () {
        foreach(GameObject bullet in GameObject.FindGameObjectsWithTag("EnemyBullet")){
            Destroy(bullet);
        }
    }
    public static void AddBlood (int n) {
        blood = System.Math.Min(blood+n,100);
    }
    // fireType indexes GameRun's three fire names.
    public void ChangeType () {
        pc[currentPC].fireType = (pc[currentPC].fireType+1)%3;
    }
    public void Wingman01 (int n) {
        wingman = n;
    }
    public void BuyFire () {
        pc[currentPC].fireLevel = topFireLevel;
    }
}
