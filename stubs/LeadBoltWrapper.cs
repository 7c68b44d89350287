// Stand-in for the LeadBolt ad wrapper: no ad network; it records the calls.
public static class LeadBoltWrapper
{
	public static int alerts, interstitials;

	public static void LoadAlert() { alerts++; }
	public static void LoadInterstitial() { interstitials++; }
}
