/*
 * In-game HUD. Each frame, Update polls the static state on PCManager and UIManager and rewrites
 * the life, gold and score labels only when a value changes. The blood gauge is a rotating needle
 * that eases toward its new angle, while a red overlay pulses each time blood changes. A pop-up
 * tip offers a skill when six or more NPCs are on screen, or when blood is low. Skill buttons use
 * a stocked charge and start a two-second cooldown. With no stock left, they pause the game and
 * open a 2000-coin purchase dialog whose callback, SkillMessage1, grants five charges.
 */
using UnityEngine;
public class GameRun : MonoBehaviour {
    public UILabel lifeLabel;
    public Transform bloodObj;
    public UILabel goldLabel;
    public UILabel scoreLabel;
    public TweenTransform skillTipTT;
    public UISprite skillTipSprite;
    public UISprite skillTipBG;
    public UISprite skillTipName;
    public UILabel[] skillLabel;
    public UISprite bloodSprite;
    public UISprite fireSprite;
    string[] fireName = new string[3]{"M","L","A"};
    int preFireType = -1;
    int curLife;
    int curBlood;
    int curGold;
    int curScore;
    //道具
    public BoxCollider[] propBox;
    public UISprite[] propWaitSprite;
    bool skillTip;
    int skillTipType;
    int skillIndex;
    float skillTime;
    float skillUV;
    float bFlash;
    bool flash;
    /// <summary>
    /// Starts at 10, so the first frame with low blood shows the tip at once. After that, the tip
    /// can show again only after another 10 seconds of low-blood frames.
    /// </summary>
    float bloodTime = 10;
    /// <summary>
    /// The needle's current and target z rotation in degrees, the easing rate in degrees per
    /// second, and direction (0 idle, 1 rising, 2 falling).
    /// </summary>
    float angle,targetAngle,speed;
    int direction;
    //超级礼包
    public GameObject superGiftObj;
    void Awake () {
        // Sets life to 1 here, in Awake, so Start copies 1 into curLife and lifeLabel.
        PCManager.life = 1;
        AdunionIns.Instance.CloseBannerAdCs();
        AdunionIns.Instance.ShowBannerAdCs(7);
    }
    void Start () {
        // Random.Range with integers excludes the upper bound, so the track number is 1, 2 or 3.
        UIManager.UIManagerScript.PlayMusic(UnityEngine.Random.Range(1,4));
        UIManager.UIManagerScript.Init();
        UIManager.isClickButton = false;
        curBlood = PCManager.blood;
        // Places the needle directly, without easing. Full blood (100) gives 0°, blood 40 gives
        // 162°, and blood 0 gives 270°.
        bloodObj.eulerAngles = new Vector3(0,0,(100-curBlood)/100f*270);
        curGold = UIManager.golds;
        curScore = UIManager.score;
        goldLabel.text = curGold.ToString();
        scoreLabel.text = curScore.ToString();
        curLife = PCManager.life;
        lifeLabel.text = curLife.ToString();
        ChangeSkillNum();
        ChangeFireType();
    }
    
    /// <summary>
    /// A fillAmount of 1 counts down at 0.5 per second, so each prop button stays disabled for
    /// about 2 seconds after use. It is re-enabled once the fill reaches 0 or below.
    /// </summary>
    void ChangePropState(){
        for(int i = 0; i < propWaitSprite.Length; i++){
            if(propWaitSprite[i].fillAmount > 0){
                propBox[i].enabled = false;
                propWaitSprite[i].fillAmount -= Time.deltaTime*0.5f;
            }else{
                propBox[i].enabled = true;
            }
        }
    }
    
    void ChangeFireType(){
        // preFireType starts at -1, so the first call always sets the sprite. fireType must index
        // fireName, which holds 0 to 2.
        if(PCManager.PCManagerScript.pc[PCManager.PCManagerScript.currentPC].fireType != preFireType){
            preFireType = PCManager.PCManagerScript.pc[PCManager.PCManagerScript.currentPC].fireType;
            fireSprite.spriteName = fireName[preFireType];
        }
    }
    
    /// <summary>
    /// The crowd check comes first: with six or more NPCs on screen, the bomb tip (type 0) wins
    /// over the blood tip. bloodTime only advances while no tip is showing, the crowd check fails
    /// and blood is 40 or less.
    /// </summary>
    void GetEnemyAtt(){
        if(skillTip){
            return;
        }
        if(UIManager.ScreenNpcNum >= 6){
            skillTipType = 0;
            skillTipSprite.spriteName = "B_01";
            skillTipName.ChangeSprite("Ll",new Vector3(127,39,1));
            skillTipTT.Toggle();
            skillTip = true;
            skillTime = 0;
        }else if(PCManager.blood <= 40){
            bloodTime += Time.deltaTime;
            if(bloodTime >= 10){
                bloodTime = 0;
                skillTipType = 1;
                skillTipSprite.spriteName = "Blood_01";
                skillTipName.ChangeSprite("h",new Vector3(127,39,1));
                skillTipTT.Toggle();
                skillTip = true;
                skillTime = 0;
            }
        }
    }
    
    /// <summary>
    /// The tip closes itself after 3 seconds. While it is open, skillUV rises 10 per second, so the
    /// background frame advances about every 0.1 seconds, cycling donghuatiao_01 to donghuatiao_04.
    /// </summary>
    void SkillTip(){
        if(skillTip){
            skillTime += Time.deltaTime;
            if(skillTime > 3){
                skillTipTT.Toggle();
                skillTip = false;
            }


            skillUV += Time.deltaTime*10;
            if(skillUV > 1){
                skillUV = 0;
                skillIndex ++;
                if(skillIndex >= 4){
                    skillIndex = 0;
                }
                skillTipBG.spriteName = "donghuatiao_0"+(skillIndex+1);
            }
        }
    }
    
    /// <summary>
    /// skillLabel must not be longer than UIManager.skillNum. Each label shows the stock of the
    /// skill at the same index.
    /// </summary>
    void ChangeSkillNum () {
        for(int i = 0; i < skillLabel.Length; i++){
            skillLabel[i].text = UIManager.skillNum[i].ToString();
        }
    }
    
    /// <summary>
    /// Blood sets flash when blood changes, so BloodFlash picks up that change on the next frame.
    /// </summary>
    void Update () {
        BloodFlash();
        GetEnemyAtt();
        SkillTip();
        ChangePropState();
        Blood();
        ChangeFireType();
        if(curLife != PCManager.life){
            curLife = PCManager.life;
            lifeLabel.text = curLife.ToString();
        }
        if(curGold != UIManager.golds){
            curGold = UIManager.golds;
            goldLabel.text = curGold.ToString();
        }
        if(curScore != UIManager.score){
            curScore = UIManager.score;
            scoreLabel.text = curScore.ToString();
        }
    }
    
    /// <summary>
    /// After a blood change, the overlay alpha rises at 2 per second until it reaches 0.6 (about
    /// 0.3 seconds), then falls at the same rate and is held at 0.
    /// </summary>
    void BloodFlash () {
        if(flash){
            bFlash += Time.deltaTime*2;
            if(bFlash >= 0.6f){
                flash = false;
            }
        }else{
            bFlash -= Time.deltaTime*2;
            if(bFlash <= 0){
                bFlash = 0;
            }
        }
        bloodSprite.alpha = bFlash;
    }
    
    void Blood(){
        if(curBlood != PCManager.blood){
            flash = true;
            curBlood = PCManager.blood;
            // For example, a drop from 100 to 40 blood gives targetAngle 162. From angle 0 this
            // sets direction 1 and speed 162, so the needle reaches 162° in about one second.
            targetAngle = (100-curBlood)/100f*270;
            angle = bloodObj.eulerAngles.z;
            if(angle < 0){
                angle = 360 - angle;
            }
            // Negative blood would give more than 270°. For example, -10 gives 297, which is held
            // at 270.
            if(targetAngle > 270){
                targetAngle = 270;
            }
            // direction is 1 up and 2 down, and speed is the gap. Moving at speed degrees per
            // second closes any gap in about one second, whatever its size.
            if(angle <= targetAngle){
                direction = 1;
                speed = targetAngle - angle;
            }else{
                direction = 2;
                speed = angle - targetAngle;
            }
            
        }
        // This runs every frame, even with no blood change, so the needle keeps easing until it
        // reaches targetAngle and direction is reset to 0.
        switch(direction){
            case 1:
                    angle += Time.deltaTime*speed;
                    if(angle >= targetAngle){
                        angle = targetAngle;
                        direction = 0;
                    }
                    bloodObj.eulerAngles = new Vector3(0,0,angle);
                    break;
                case 2:
                    angle -= Time.deltaTime*speed;
                    if(angle <= targetAngle){
                        angle = targetAngle;
                        direction = 0;
                    }
                    bloodObj.eulerAngles = new Vector3(0,0,angle);
                    break;
        }
    }
    
    /// <summary>
    /// Resumes play and, on "Positive", grants five charges with no gold check. Type 4 adds five to
    /// each of the four skills. Any other type adds five to that skill and then uses one at once
    /// through ButtonMessage.
    /// </summary>
    void SkillMessage (string result) {
        UIManager.UIManagerScript.uiState = UIManager.UISTATE.GameRun;
        Time.timeScale = 1;
        if(result == "Positive"){
            if(skillTipType == 4){
                UIManager.skillNum[0] += 5;
                UIManager.skillNum[1] += 5;
                UIManager.skillNum[2] += 5;
                UIManager.skillNum[3] += 5;
                ChangeSkillNum();
            }else{
                UIManager.skillNum[skillTipType] += 5;
                ChangeSkillNum();
                // skillTipType 1 becomes "Skill02". That goes through the normal use path, so a
                // stock of 5 drops to 4 and the cooldown starts. The isClickButton guard still
                // applies.
                ButtonMessage("Skill0"+(skillTipType+1));
                UIManager.UIManagerScript.SaveData();
            }
        }
    }
    /// <summary>
    /// Callback of the purchase dialogs opened by ButtonMessage. The game resumes whatever the
    /// answer, and the purchase happens only when the answer is "Positive" and LessGold(2000)
    /// returns true.
    /// </summary>
    void SkillMessage1(string result){
        UIManager.UIManagerScript.uiState = UIManager.UISTATE.GameRun;
        Time.timeScale = 1;
        if(result == "Positive"){
            if(UIManager.LessGold(2000)){
                if(skillTipType == 4){
                    UIManager.skillNum[0] += 5;
                    UIManager.skillNum[1] += 5;
                    UIManager.skillNum[2] += 5;
                    UIManager.skillNum[3] += 5;
                    ChangeSkillNum();
                }else{
                    UIManager.skillNum[skillTipType] += 5;
                    ChangeSkillNum();
                    ButtonMessage("Skill0"+(skillTipType+1));
                }
                UIManager.UIManagerScript.SaveData();
            }else{
                Message.TipMessage("Low Coins");
            }
        }
    }
    
    /// <summary>
    /// Clicks are ignored while isClickButton is set. For Skill01 to Skill04: with stock left, one
    /// charge is spent, the cooldown fill is set to 1 and the effect runs. With no stock, the game
    /// pauses (uiState GamePause, timeScale 0), skillTipType records which skill to buy, and a
    /// dialog calls back SkillMessage1.
    /// </summary>
    void ButtonMessage (string name) {
        if(UIManager.isClickButton){
            return;
        }
        switch(name){
        case "Pause":
            UIManager.isClickButton = true;
            UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.GamePause);
            break;
        case "Skill01":
            if(UIManager.skillNum[0] > 0){
                propWaitSprite[0].fillAmount = 1;
                UIManager.skillNum[0] -= 1;
                PCManager.PCManagerScript.Skill();
                ChangeSkillNum();
            }else{
                UIManager.UIManagerScript.uiState = UIManager.UISTATE.GamePause;
                Time.timeScale = 0;
                skillTipType = 0;
                Message.TipDialog("Buy Props","super lightning bombard,cost 2000 coins",gameObject,"SkillMessage1");
            }
            break;
        case "Skill02":
            if(UIManager.skillNum[1] > 0){
                propWaitSprite[1].fillAmount = 1;
                UIManager.skillNum[1] -= 1;
                PCManager.AddBlood(70);
                ChangeSkillNum();
            }else{
                UIManager.UIManagerScript.uiState = UIManager.UISTATE.GamePause;
                Time.timeScale = 0;
                skillTipType = 1;
                Message.TipDialog("Buy Props","recover full HP,cost 2000 coins",gameObject,"SkillMessage1");
            }
            break;
        case "Skill03":
            if(UIManager.skillNum[2] > 0){
                propWaitSprite[2].fillAmount = 1;
                UIManager.skillNum[2] --;
                PCManager.PCManagerScript.ChangeType();
                ChangeSkillNum();
            }else{
                UIManager.UIManagerScript.uiState = UIManager.UISTATE.GamePause;
                Time.timeScale = 0;
                skillTipType = 2;
                Message.TipDialog("Buy Props","change powerfull gun and fuel current plane for free,revive,cost 2000 coins",gameObject,"SkillMessage1");
            }
            break;
        case "Skill04":
            if(UIManager.skillNum[3] > 0){
                propWaitSprite[3].fillAmount = 1;
                UIManager.skillNum[3] --;
                PCManager.PCManagerScript.Wingman01(1);
                PCManager.PCManagerScript.BuyFire();
                ChangeSkillNum();
            }else{
                UIManager.UIManagerScript.uiState = UIManager.UISTATE.GamePause;
                Time.timeScale = 0;
                skillTipType = 3;
                Message.TipDialog("Buy Props","wingman fighting,fuel current plane for free,revive,cost 2000 coins",gameObject,"SkillMessage1");
            }
            break;
        // Always opens the super gift panel rather than using a stock. It is placed under uiParent
        // at z = -10 with the game paused, and type 4 makes a later grant add five charges to
        // every skill.
        case "Skill05":
            UIManager.UIManagerScript.uiState = UIManager.UISTATE.GamePause;
            Time.timeScale = 0;
            skillTipType = 4;
            GameObject superGift = Instantiate(superGiftObj) as GameObject;
            superGift.transform.parent = UIManager.UIManagerScript.uiParent;
            superGift.transform.localPosition = new Vector3(0,0,-10);
            superGift.transform.localScale = Vector3.one;
            break;
        // Using a charge from the tip skips the cooldown fill that the matching prop button sets.
        // Only tip types 0 and 1 are handled here.
        case "SkillTip":
            if(skillTipType == 0){
                if(UIManager.skillNum[0] > 0){
                    UIManager.skillNum[0] -= 1;
                    PCManager.PCManagerScript.Skill();
                    ChangeSkillNum();
                }else{
                    UIManager.UIManagerScript.uiState = UIManager.UISTATE.GamePause;
                    Time.timeScale = 0;
                    skillTipType = 0;
                    Message.TipDialog("Buy Props","super lightning bombard,cost 2000 coins",gameObject,"SkillMessage1");
                }
            }else if(skillTipType == 1){
                if(UIManager.skillNum[1] > 0){
                    UIManager.skillNum[1] -= 1;
                    PCManager.AddBlood(70);
                    ChangeSkillNum();
                }else{
                    UIManager.UIManagerScript.uiState = UIManager.UISTATE.GamePause;
                    Time.timeScale = 0;
                    skillTipType = 1;
                    Message.TipDialog("Buy Props","recover full HP,cost 2000 coins",gameObject,"SkillMessage1");
                }
            }
            // The tip is toggled closed and cleared in every case, even when a purchase dialog has
            // just opened.
            skillTipTT.Toggle();
            skillTip = false;
            break;
        }
    }
}
