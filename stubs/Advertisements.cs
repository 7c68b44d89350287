// Stand-in for Unity Ads (UnityEngine.Advertisements): an ad service with no network. No ad is
// ready unless a test sets ready; Show records that it ran.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool ready;
		public static int shown;

		public static void Initialize(string gameId, bool testMode) { }
		public static bool isReady() { return ready; }
		public static void Show() { shown++; }
	}
}
