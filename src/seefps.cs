/*
 * Shows frames per second, averaged over each updateInterval of real time, so it keeps measuring
 * while timeScale is 0.
 */
using UnityEngine;

public class seefps : MonoBehaviour {
	private double lastInterval;
	private int frames = 0;
	private float fps;
	public float updateInterval = 0.5f;

	void Start(){
		lastInterval = Time.realtimeSinceStartup;
		frames = 0;
	}
	
	void OnGUI(){
		GUILayout.Label(" fps: "+fps.ToString("f2"));
	}
	void Update(){
		++frames;
		float timeNow = Time.realtimeSinceStartup;
		if( timeNow > lastInterval + updateInterval ){
			// For example, 30 frames counted over 0.5 seconds give 60 fps.
			fps = (float)(frames/(timeNow-lastInterval));
			frames = 0;
			lastInterval = timeNow;
		}
	}
}
