// Stand-in for the ZenvirixCMS ad service (not rebuilt): prints the banner shown and the
// interstitial asked for; there are no ads here.
using System;

public class ZenvirixCMS
{
	public static ZenvirixCMS Instance = new ZenvirixCMS();

	public void ShowBanner(int id) { Console.WriteLine("ad: banner " + id + " shown"); }

	public bool IsInterstitialAvailable(int id)
	{
		Console.WriteLine("ad: interstitial " + id + " asked for, none available");
		return false;
	}
}
