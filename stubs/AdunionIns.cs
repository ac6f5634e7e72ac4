// Stand-in for the ad SDK: each call prints what was asked. It shows no ad and grants nothing.
using System;
public class AdunionIns {
    public static readonly AdunionIns Instance = new AdunionIns();
    public void CloseBannerAdCs () {
        Console.WriteLine("ad: close banner");
    }
    public void ShowBannerAdCs (int place) {
        Console.WriteLine("ad: show banner " + place);
    }
    public void ShowFullScreenAdCs (string place) {
        Console.WriteLine("ad: show full screen " + place);
    }
    public void ShowPrizeCs (int kind, int count) {
        Console.WriteLine("ad: show prize offer " + kind + "," + count);
    }
}
