// Stand-in for the ad plugin's interstitial: it logs that one was asked for and shows nothing.
using UnityEngine;

public class AdmobVNTIS_Interstitial : MonoBehaviour
{
	public static void _showInterstitial()
	{
		Debug.Log("ad: interstitial asked for (stand-in, none shown)");
	}
}
