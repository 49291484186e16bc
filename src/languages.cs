/// <summary>
/// Menu texts the scripts index; lang is the language kept in the settings file.
/// </summary>
public class languages {
	public static int lang;
	public static string[] textstr = {
		"Yes", "No", "Options", "Continue", "Graphics", "Exit",
		"Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic",
		"Quality: ", "Reflections: ", "Save", "Back", "Are you sure?", "", "", "Main menu", "",
		"Opponents: ", "One", "Two", "Three", "Links", "Author's page", "Video channel", "",
		"Controls", "Control: ", "Buttons", "Tilt"
	};
}
