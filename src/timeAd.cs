using UnityEngine;

/// <summary>
/// Counts down to the next interstitial; below 0 one may show.
/// </summary>
public class timeAd : MonoBehaviour {
	public static float timeAdmob;
	void Update () {
		timeAdmob -= Time.deltaTime;
	}
}
