/*
 * Stand-in for StartApp's SDK: each call prints what it would do as "ads: <what>"; no ad is shown.
 */
namespace StartApp {

	public class StartAppWrapper {

		public static void init () {
			System.Console.WriteLine ("ads: startapp init");
		}

		public static void loadAd () {
			System.Console.WriteLine ("ads: startapp load");
		}

		public static void showAd () {
			System.Console.WriteLine ("ads: startapp ad");
		}
	}
}
