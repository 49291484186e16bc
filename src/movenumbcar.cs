/*
 * Lets the player step through car numbers 0 to 2 with arrow buttons at the screen edges while no
 * menu is open, and copies the choice to spawn.numbcar every frame.
 */
using UnityEngine;

public class movenumbcar : MonoBehaviour {
	public int numb;
	public GUISkin customSkin;//кастомный скин
	int width;
	int size;
	void Start () {
	}
	
	void Update () {
		spawn.numbcar = numb;
	}
	void OnGUI(){ 
		if (Screen.width != width){
			size = (Screen.height/100)*25;
			width = Screen.width;
		}
		
		GUI.skin = customSkin;
		if(menuoptions.ind == 0 && CarColor.ind == 0 && !loadskr.loading){
			if (GUI.Button(new Rect (0, (Screen.height - size)/2 , 0.5f*size, size), "<")){
				numb--; 
			}
			if (GUI.Button(new Rect (Screen.width - 0.5f*size, (Screen.height - size)/2 , 0.5f*size, size), ">")){
				numb++;
			}
			// Wraps around, so one step below 0 gives 2 and one step above 2 gives 0.
			if(numb < 0){
				numb = 2;
			}
			if(numb > 2){
				numb = 0;
			}
		}
	}


}
