// Stand-in for the Android ad plug-in: it shows no ad and grants no reward; it writes which ad it
// was asked for. ChaPing is the interstitial, ShiPin the video.
using UnityEngine;

public static class Android_Unity_Ads
{
    public static int ChaPing_Id, ShiPin_Id;

    public static void ChaPingShow() => Engine.Show("ad: interstitial " + ChaPing_Id);

    public static void ShiPinShow() => Engine.Show("ad: video " + ShiPin_Id);
}
