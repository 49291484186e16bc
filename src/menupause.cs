/*
 * Pause overlay for a running level. Escape toggles the static onoff and freezes or restores
 * Time.timeScale. While nothing is loading, OnGUI draws the pause page, a leave-confirmation page
 * or a quit-confirmation page, chosen by onoff. Confirming leave either sets loadskr.level to 1 at
 * once or, when timeAd.timeAdmob is below zero, sets load so a short wait screen first tries to
 * show an interstitial ad.
 */
using UnityEngine;

public class menupause : MonoBehaviour {
	public GUISkin customSkin;//кастомный скин
	int width;
	int size;
	public static int onoff;//выбор кнопки (0 норм, 1 пауза, 2 вы уверены, )
	public GameObject Player1;
	public GUISkin gs;
	public GameObject camera1;
	public bool load;
	/// <summary>
	/// Seconds the wait screen may last before the level change is requested without an ad.
	/// </summary>
	public float time = 1;
	void Start () {
	
	}
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)){
			if(onoff == 0){
				onoff = 1;
				Time.timeScale = 0; 
			}else{
				onoff = 0;
				Time.timeScale = 1;
			}
		}

	}

	void OnGUI(){

		if (Screen.width != width){
			size = (Screen.height/100)*25;
			width = Screen.width;
			customSkin.button.fontSize = Mathf.RoundToInt(size * 0.25f);
			customSkin.label.fontSize = Mathf.RoundToInt(size * 0.25f);
		}

		GUI.skin = customSkin;
		if(!loadskr.loading){
			if(onoff != 0){
				GUI.Box (new Rect (0,0, Screen.width, Screen.height), string.Empty);
			}
			if(onoff == 1){ 
				if (GUI.Button(new Rect ((Screen.width - 4*size) / 2,(Screen.height - 2*size) /2, 4*size, 0.5f*size), languages.textstr[3])){
					AdManager.Instance.RemoveBanner();
					Time.timeScale = 1;
					onoff = 0;
				}
				if (GUI.Button(new Rect ((Screen.width - 4*size) / 2,(Screen.height - size) /2, 4*size, 0.5f*size), languages.textstr[19])){
					onoff = 2;
				}
				if (GUI.Button(new Rect ((Screen.width - 4*size) / 2,(Screen.height) /2, 4*size, 0.5f*size), languages.textstr[5])){
					onoff = 3;
				}
			}
			if(onoff == 2){	
				GUI.Label(new Rect ((Screen.width - 4*size) / 2,(Screen.height - 2*size)/2, 4*size, 0.5f*size), languages.textstr[16]);
				if (GUI.Button(new Rect ((Screen.width - 4*size) / 2,(Screen.height - size)/2, 4*size, 0.5f*size), languages.textstr[0])) {
					onoff = 0;
					AdManager.Instance.RemoveBanner();
					if(timeAd.timeAdmob < 0){
						load = true;
						// Time is restored before the wait screen runs because its countdown uses
						// Time.deltaTime, which stays 0 while timeScale is 0.
						Time.timeScale = 1; 
					}else{
						Time.timeScale = 1;
						loadskr.level = 1;
					}
					
				}
				if (GUI.Button(new Rect ((Screen.width - 4*size) / 2,(Screen.height)/2, 4*size, 0.5f*size), languages.textstr[1])){
					onoff = 1;
				}
			}
			if(onoff == 3){	
				GUI.Label(new Rect ((Screen.width - 4*size) / 2,(Screen.height - 2*size)/2, 4*size, 0.5f*size), languages.textstr[16]);
				if (GUI.Button(new Rect ((Screen.width - 4*size) / 2,(Screen.height - size)/2, 4*size, 0.5f*size), languages.textstr[0])) {
					Application.Quit();
				}
				if (GUI.Button(new Rect ((Screen.width - 4*size) / 2,(Screen.height)/2, 4*size, 0.5f*size), languages.textstr[1])){
					onoff = 1;
				}
			}
		}
		if(load){
			if(time>0){
				// OnGUI runs several times per frame, so the countdown only moves on Repaint
				// events, subtracting each frame's time once.
				if(Event.current.type == EventType.Repaint) time -= Time.deltaTime;
				GUI.Box(new Rect(0,0,Screen.width, Screen.height),"WAIT...");


				// As soon as an ad is ready it is shown, timeAd.timeAdmob is set to 120 and level
				// 1 is requested. If no ad is ready before time runs out, level 1 is requested
				// anyway.
				if(admob.Admob.Instance().isInterstitialReady()){	
					admob.Admob.Instance().showInterstitial();
					timeAd.timeAdmob = 120;
					loadskr.level = 1; 
				}  
				 
			}else{
				loadskr.level = 1;
			}

		}
	}
}
