/*
 * Every five seconds of scaled time, plays the "Button" animation unless it is already playing.
 * GetCoins requests a prize from the ad service.
 */
using UnityEngine;

public class GetGold : MonoBehaviour {
    public Animation anima;
    float t;
	void Start () {
		
	}
	
	void Update () {
        t += Time.deltaTime;
        if(t > 5){
            t = 0;
            if(!anima.IsPlaying("Button")){
                anima.Play("Button");
            }
        }
	}
    
    void GetCoins () {
        AdunionIns.Instance.ShowPrizeCs(4,1);
    }
}
