using UnityEngine;

/// <summary>
/// Loading screen; a script sets level to ask for a level, and loading stays true until it starts.
/// </summary>
public class loadskr : MonoBehaviour {
	public static bool loading;
	public static int level;
	void Start () {
		loading = false;
	}
	void Update () {
		if(level != 0){
			loading = true;
			Application.LoadLevel(level);
			level = 0;
		}
	}
	void OnGUI(){
		if(loading){
			GUI.Box(new Rect(0, 0, Screen.width, Screen.height), "LOADING...");
		}
	}
}
