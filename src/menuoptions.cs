/*
 * Loads, shows and saves game settings through an immediate-mode GUI menu. Awake makes sure a
 * five-line settings file exists in the persistent data folder, writes defaults when it is missing
 * or has another line count, then reads the values into static fields and applies the quality
 * level. OnGUI draws one page for each value of the static ind, and buttons move between pages by
 * setting ind. Picker pages change one field and return to their parent page, where Save writes
 * all five values back and Cancel rereads them from the file. Because the fields are static, other
 * scripts can read the settings and the current page.
 */
using UnityEngine;
using System.IO;
using System;
public class menuoptions : MonoBehaviour {
	public GUISkin customSkin;//кастомный скин
	/// <summary>
	/// Screen width at the last size calculation; it starts at 0, so the first OnGUI call always
	/// computes size.
	/// </summary>
	int width;
	/// <summary>
	/// Base layout unit in pixels, computed as (Screen.height/100)*25 with integer division, so it
	/// is about a quarter of the screen height.
	/// </summary>
	int size;
	/// <summary>
	/// Current menu page: 0 closed, 1 main menu, 2 settings, 21/22/23 pickers for quallvl, reflect
	/// and bots, 3 and 31 for rulen, 4 links, 5 quit confirmation. It is static, so movenumbcar can
	/// hide its arrows unless it is 0.
	/// </summary>
	public static int ind;
	/// <summary>
	/// The settings file stores these values in the order quallvl, reflect, languages.lang, bots,
	/// rulen, and every read and write here keeps that order.
	/// </summary>
	public static int quallvl;
	public static int reflect;
	public static int bots;
	public static int rulen;

	public bool garage;
	/// <summary>
	/// Line count of the settings file, filled once in Awake.
	/// </summary>
	public int i;
	void Awake () {
		if(File.Exists(Application.persistentDataPath + "/option.n4e")){
			string line;
			StreamReader file = new StreamReader(Application.persistentDataPath + "/option.n4e");
			line =file.ReadLine();
			// After the first read, each further read that is reached adds one, so a five-line
			// file ends with i = 5 and an empty file leaves i at 0.
			while(line != null){
				line = file.ReadLine(); 
				i++;            
			}
			file.Close(); 
		}
		// A missing file, or one without exactly five lines, is replaced by defaults: the current
		// quality level, reflect 2, language 0, bots 1 and rulen 0.
		if(!File.Exists(Application.persistentDataPath + "/option.n4e") || i != 5){
			if(File.Exists(Application.persistentDataPath + "/option.n4e")){
				File.Delete(Application.persistentDataPath + "/option.n4e");
			}
			// File.Create returns an open stream, which is closed here so the writer below can
			// open the same path.
			File.Create(Application.persistentDataPath + "/option.n4e").Close();
			StreamWriter file = new StreamWriter(Application.persistentDataPath + "/option.n4e");
			file.WriteLine(QualitySettings.GetQualityLevel());
			file.WriteLine(2);
			file.WriteLine(0);
			file.WriteLine(1);
			file.WriteLine(0);
			file.Close();     
			// The defaults just written are read back through the same parse steps used for an
			// existing file.
			StreamReader files = new StreamReader(Application.persistentDataPath + "/option.n4e");
			// Convert.ToInt16 expects each line to be an integer string, and a non-numeric line
			// makes it throw.
			quallvl = Convert.ToInt16(files.ReadLine());
			reflect = Convert.ToInt16(files.ReadLine());
			languages.lang = Convert.ToInt16(files.ReadLine());
			bots = Convert.ToInt16(files.ReadLine());
			rulen = Convert.ToInt16(files.ReadLine());
			// Applies the stored quality level so the running game matches the file.
			QualitySettings.SetQualityLevel(quallvl);
			files.Close();
			
		} else {
			StreamReader files = new StreamReader(Application.persistentDataPath + "/option.n4e");
			quallvl = Convert.ToInt16(files.ReadLine());
			reflect = Convert.ToInt16(files.ReadLine());
			languages.lang = Convert.ToInt16(files.ReadLine());
			bots = Convert.ToInt16(files.ReadLine());
			rulen = Convert.ToInt16(files.ReadLine());
			QualitySettings.SetQualityLevel(quallvl);
			files.Close();
		}
	}

	void Update () {
	
	}


	void OnGUI(){ 
		// Size is recomputed only when the width changes. At height 720, size = (720/100)*25 =
		// 175, and fonts become round(43.75) = 44.
		if (Screen.width != width){
			size = (Screen.height/100)*25;
			width = Screen.width;
			customSkin.button.fontSize = Mathf.RoundToInt(size*0.25f);
			customSkin.label.fontSize = Mathf.RoundToInt(size*0.25f);
		}
		
		GUI.skin = customSkin; 
		// In the garage, with the menu closed and nothing loading, a size-by-size button in the
		// top-right corner opens the main menu. Otherwise, in the garage, a full-screen box is
		// drawn behind whatever page is open.
		if(garage && ind == 0 && !loadskr.loading){
			if (GUI.Button(new Rect (Screen.width - size, 0, size, size), languages.textstr[2])){
				ind = 1;
			}
		}else if(garage){
			GUI.Box (new Rect (0,0, Screen.width, Screen.height), string.Empty);
		}
		if(ind == 1){
			// Rows are 4*size wide and 0.5*size tall, centred horizontally, with tops at (height +
			// k*size)/2 for k = -2..2, so the rows touch. At height 720 and size 175 the tops are
			// 185, 272.5, 360, 447.5 and 535.
			if (GUI.Button(new Rect ((Screen.width - 4*size) / 2,(Screen.height - 2*size) /2, 4*size, 0.5f*size), languages.textstr[3])){
				ind = 0;
			}
			if (GUI.Button(new Rect ((Screen.width - 4*size) / 2,(Screen.height - size) /2, 4*size, 0.5f*size), languages.textstr[4])){
				ind = 2;
			}
			if (GUI.Button(new Rect ((Screen.width - 4*size) / 2,(Screen.height) /2, 4*size, 0.5f*size), languages.textstr[29])){
				ind = 3;
			}
			if (GUI.Button(new Rect ((Screen.width - 4*size) / 2,(Screen.height + size) /2, 4*size, 0.5f*size), languages.textstr[25])){
				ind = 4;
			}
			if (GUI.Button(new Rect ((Screen.width - 4*size) / 2,(Screen.height + 2*size) /2, 4*size, 0.5f*size), languages.textstr[5])){
				ind = 5;
			}
		}
		if(ind == 2){
			// One label string is reused for all three rows; quallvl 0..5 shows textstr[6] through
			// textstr[11].
			string quality = string.Empty;
			if(quallvl == 0){
				quality = languages.textstr[6];
			}
			if(quallvl == 1){
				quality = languages.textstr[7];
			}
			if(quallvl == 2){
				quality = languages.textstr[8];
			}
			if(quallvl == 3){
				quality = languages.textstr[9];
			}
			if(quallvl == 4){
				quality = languages.textstr[10];
			}
			if(quallvl == 5){
				quality = languages.textstr[11];
			} 

			if (GUI.Button(new Rect ((Screen.width - 4*size) / 2,(Screen.height - 2*size) /2, 4*size, 0.5f*size), languages.textstr[12]+quality)){
				ind = 21;
			}
			// reflect 0..4 shows textstr[7] through textstr[11], the same labels as quality levels
			// 1..5, one index above its value.
			if(reflect == 0){
				quality = languages.textstr[7];
			}
			if(reflect == 1){
				quality = languages.textstr[8];
			}
			if(reflect == 2){
				quality = languages.textstr[9];
			}
			if(reflect == 3){
				quality = languages.textstr[10];
			}
			if(reflect == 4){
				quality = languages.textstr[11];
			} 
			if (GUI.Button(new Rect ((Screen.width - 4*size) / 2,(Screen.height - size) /2, 4*size, 0.5f*size), languages.textstr[13]+quality)){
				ind = 22;
			}

			// bots 0..3 shows textstr[1], [22], [23] and [24], the same labels as the buttons on
			// page 23.
			if(bots == 0){
				quality = languages.textstr[1];
			}
			if(bots == 1){
				quality = languages.textstr[22];
			}
			if(bots == 2){
				quality = languages.textstr[23];
			}
			if(bots == 3){
				quality = languages.textstr[24];
			}
			if (GUI.Button(new Rect ((Screen.width - 4*size) / 2,(Screen.height) / 2, 4*size, 0.5f*size), languages.textstr[21]+quality)){
				ind = 23;
			}
			
			// height - - 2*size equals height + 2*size. Save and Cancel split one 4*size row into
			// two 2*size halves: Save starts at the menu's left edge and Cancel at the screen
			// centre.
			if (GUI.Button(new Rect ((Screen.width - 4*size) / 2,(Screen.height - - 2*size) / 2, 2*size, 0.5f*size), languages.textstr[14])){
				// Save writes the five values in the order Awake reads them, applies the quality
				// level and returns to the main menu.
				StreamWriter file = new StreamWriter(Application.persistentDataPath + "/option.n4e");
				file.WriteLine(quallvl);
				file.WriteLine(reflect);
				file.WriteLine(languages.lang);
				file.WriteLine(bots);
				file.WriteLine(rulen);
				file.Close();   
				QualitySettings.SetQualityLevel(quallvl);
				ind = 1;
			}
			if (GUI.Button(new Rect ((Screen.width)/2,(Screen.height - - 2*size) /2, 2*size, 0.5f*size), languages.textstr[15])){
				// Cancel discards unsaved picks by rereading the file into the fields and
				// reapplying its quality level.
				StreamReader files = new StreamReader(Application.persistentDataPath + "/option.n4e");
				quallvl = Convert.ToInt16(files.ReadLine());
				reflect = Convert.ToInt16(files.ReadLine());
				languages.lang = Convert.ToInt16(files.ReadLine());
				bots = Convert.ToInt16(files.ReadLine());
				rulen = Convert.ToInt16(files.ReadLine());
				QualitySettings.SetQualityLevel(quallvl);
				files.Close();
				ind = 1;

			}
		}
		if(ind == 21){
			// Choice rows sit at offsets -3 to +2 times size over 2, and Back sits lower at +3.2,
			// leaving a gap. A choice only sets quallvl and returns to page 2; nothing is applied
			// or stored until Save.
			if (GUI.Button(new Rect ((Screen.width - 4*size) / 2,(Screen.height - 3*size) /2, 4*size, 0.5f*size), languages.textstr[6])){
				quallvl = 0;
				ind = 2;
			}
			if (GUI.Button(new Rect ((Screen.width - 4*size) / 2,(Screen.height - 2*size) /2, 4*size, 0.5f*size), languages.textstr[7])){
				quallvl = 1;
				ind = 2;
			}
			if (GUI.Button(new Rect ((Screen.width - 4*size) / 2,(Screen.height - 1*size) /2, 4*size, 0.5f*size), languages.textstr[8])){
				quallvl = 2;
				ind = 2;
			}
			if (GUI.Button(new Rect ((Screen.width - 4*size) / 2,(Screen.height - 0*size) /2, 4*size, 0.5f*size), languages.textstr[9])){
				quallvl = 3;
				ind = 2;
			}
			if (GUI.Button(new Rect ((Screen.width - 4*size) / 2,(Screen.height - - 1*size) /2, 4*size, 0.5f*size), languages.textstr[10])){
				quallvl = 4;
				ind = 2;
			}
			if (GUI.Button(new Rect ((Screen.width - 4*size) / 2,(Screen.height - - 2*size) /2, 4*size, 0.5f*size), languages.textstr[11])){
				quallvl = 5;
				ind = 2;
			}
			if (GUI.Button(new Rect ((Screen.width - 4*size) / 2,(Screen.height - - 3.2f*size) /2, 4*size, 0.5f*size), languages.textstr[15])){
				ind = 2;
			}
		}
		if(ind == 22){
			// Same picker layout for reflect, with five choices at offsets -2 to +2.
			if (GUI.Button(new Rect ((Screen.width - 4*size) / 2,(Screen.height - 2*size) /2, 4*size, 0.5f*size), languages.textstr[7])){
				reflect = 0;
				ind = 2;
			}
			if (GUI.Button(new Rect ((Screen.width - 4*size) / 2,(Screen.height - 1*size) /2, 4*size, 0.5f*size), languages.textstr[8])){
				reflect = 1;
				ind = 2;
			}
			if (GUI.Button(new Rect ((Screen.width - 4*size) / 2,(Screen.height - 0*size) /2, 4*size, 0.5f*size), languages.textstr[9])){
				reflect = 2;
				ind = 2;
			}
			if (GUI.Button(new Rect ((Screen.width - 4*size) / 2,(Screen.height - - 1*size) /2, 4*size, 0.5f*size), languages.textstr[10])){
				reflect = 3;
				ind = 2;
			}
			if (GUI.Button(new Rect ((Screen.width - 4*size) / 2,(Screen.height - - 2*size) /2, 4*size, 0.5f*size), languages.textstr[11])){
				reflect = 4;
				ind = 2;
			}
			if (GUI.Button(new Rect ((Screen.width - 4*size) / 2,(Screen.height - - 3.2f*size) /2, 4*size, 0.5f*size), languages.textstr[15])){
				ind = 2;
			}
		}

		if(ind == 23){
			// Picker for bots; its four choices use the labels shown on page 2.
			if (GUI.Button(new Rect ((Screen.width - 4*size) / 2,(Screen.height - 2*size) /2, 4*size, 0.5f*size), languages.textstr[1])){
				bots = 0;
				ind = 2;
			}
			if (GUI.Button(new Rect ((Screen.width - 4*size) / 2,(Screen.height - 1*size) /2, 4*size, 0.5f*size), languages.textstr[22])){
				bots = 1;
				ind = 2;
			}
			if (GUI.Button(new Rect ((Screen.width - 4*size) / 2,(Screen.height - 0*size) /2, 4*size, 0.5f*size), languages.textstr[23])){
				bots = 2;
				ind = 2;
			}
			if (GUI.Button(new Rect ((Screen.width - 4*size) / 2,(Screen.height - - 1*size) /2, 4*size, 0.5f*size), languages.textstr[24])){
				bots = 3;
				ind = 2;
			}
			if (GUI.Button(new Rect ((Screen.width - 4*size) / 2,(Screen.height - - 3.2f*size) /2, 4*size, 0.5f*size), languages.textstr[15])){
				ind = 2;
			}
		}

		if(ind == 3){
			string quality = string.Empty;
			// rulen 0 and 1 show textstr[31] and textstr[32].
			if(rulen == 0){
				quality = languages.textstr[31];
			}
			if(rulen == 1){
				quality = languages.textstr[32];
			}
			
			if (GUI.Button(new Rect ((Screen.width - 4*size) / 2,(Screen.height - 2*size) /2, 4*size, 0.5f*size), languages.textstr[30]+quality)){
				ind = 31;
			}
	
			
			// (height + 2*size)/2 is the same row as Cancel's height - - 2*size, and Save and
			// Cancel here work as on page 2.
			if (GUI.Button(new Rect ((Screen.width - 4*size) / 2,(Screen.height + 2*size) / 2, 2*size, 0.5f*size), languages.textstr[14])){
				StreamWriter file = new StreamWriter(Application.persistentDataPath + "/option.n4e");
				file.WriteLine(quallvl);
				file.WriteLine(reflect);
				file.WriteLine(languages.lang);
				file.WriteLine(bots);
				file.WriteLine(rulen);
				file.Close();   
				QualitySettings.SetQualityLevel(quallvl);
				ind = 1;
			}
			if (GUI.Button(new Rect ((Screen.width)/2,(Screen.height - - 2*size) /2, 2*size, 0.5f*size), languages.textstr[15])){
				StreamReader files = new StreamReader(Application.persistentDataPath + "/option.n4e");
				quallvl = Convert.ToInt16(files.ReadLine());
				reflect = Convert.ToInt16(files.ReadLine());
				languages.lang = Convert.ToInt16(files.ReadLine());
				bots = Convert.ToInt16(files.ReadLine());
				rulen = Convert.ToInt16(files.ReadLine());
				QualitySettings.SetQualityLevel(quallvl);
				files.Close();
				ind = 1;
			}
		}
		if(ind == 31){
			// Choosing a rulen value returns to page 3, not page 2.
			if (GUI.Button(new Rect ((Screen.width - 4*size) / 2,(Screen.height - 3*size) /2, 4*size, 0.5f*size), languages.textstr[31])){
				rulen = 0;
				ind = 3;
			}
			if (GUI.Button(new Rect ((Screen.width - 4*size) / 2,(Screen.height - 2*size) /2, 4*size, 0.5f*size), languages.textstr[32])){
				rulen = 1;
				ind = 3;
			}
			if (GUI.Button(new Rect ((Screen.width - 4*size) / 2,(Screen.height - - 3.2f*size) /2, 4*size, 0.5f*size), languages.textstr[15])){
				ind = 3;
			}
		}

		if(ind == 4){
			// Links page with a title label, two buttons that each open an external page through
			// Application.OpenURL, and Back at (height + 2*size)/2.
			GUI.Label(new Rect ((Screen.width - 4*size) / 2,(Screen.height - 2*size)/2, 4*size, 0.5f*size), languages.textstr[25]);
			if (GUI.Button(new Rect ((Screen.width - 4*size) / 2,(Screen.height - size)/2, 4*size, 0.5f*size), languages.textstr[26])){
				Application.OpenURL("https://social.example/author-page");
			}
			if (GUI.Button(new Rect ((Screen.width - 4*size) / 2,(Screen.height)/2, 4*size, 0.5f*size), languages.textstr[27])){
				Application.OpenURL("https://video.example/author-channel");
			}
			if (GUI.Button(new Rect ((Screen.width - 4*size) / 2,(Screen.height + 2*size)/2, 4*size, 0.5f*size), languages.textstr[15])){
				ind = 1;
			}
		}
		if(ind == 5){
			// Quit confirmation: the first button closes the application, and the second returns
			// to the main menu.
			GUI.Label(new Rect ((Screen.width - 4*size) / 2,(Screen.height - 2*size)/2, 4*size, 0.5f*size), languages.textstr[16]);
			if (GUI.Button(new Rect ((Screen.width - 4*size) / 2,(Screen.height - size)/2, 4*size, 0.5f*size), languages.textstr[0])){
				Application.Quit();
			}
			if (GUI.Button(new Rect ((Screen.width - 4*size) / 2,(Screen.height)/2, 4*size, 0.5f*size), languages.textstr[1])){
				ind = 1;
			}

		}
    
	}
}
