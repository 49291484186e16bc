// A plain stand-in for the admob ad network: no interstitial is ever ready unless a test's own call
// sets ready, and showing one uses it up.
using System;

namespace admob {
	public class Admob {
		static Admob instance = new Admob();
		public bool ready;

		public static Admob Instance() {
			return instance;
		}

		public bool isInterstitialReady() {
			return ready;
		}

		public void showInterstitial() {
			Console.WriteLine("interstitial ad shown");
			ready = false;
		}
	}
}
