// Each job through the example's levels: clicks, keys and frames on the stand-in engine.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// xUnit builds a new instance for each test. The constructor resets the static state the scripts
/// share and Dispose deletes the folder, and tests run one at a time because that state is static.
/// </summary>
public class GameTests : IDisposable {
	/// <summary>
	/// A fresh random folder means each test starts with no settings file.
	/// </summary>
	string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
	string file { get { return Path.Combine(dir, "option.n4e"); } }

	public GameTests() {
		Application.persistentDataPath = Directory.CreateDirectory(dir).FullName;
		Application.quit = false;
		Application.lastURL = null;
		Time.timeScale = 1;
		menuoptions.ind = 0;
		menupause.onoff = 0;
		loadskr.loading = false;
		loadskr.level = 0;
		spawn.numbcar = 0;
		timeAd.timeAdmob = 0;
		admob.Admob.Instance().ready = false;
		QualitySettings.SetQualityLevel(5);
		// Registering again only replaces the same dictionary keys.
		Levels.Register();
	}

	public void Dispose() {
		Directory.Delete(dir, true);
	}

	/// <summary>
	/// One frame runs Awake, Start and the first OnGUI, so buttons exist to click.
	/// </summary>
	static void Load(int level) {
		Host.Load(level);
		Host.Frame();
	}

	// Each click runs the frame that takes it and one more that draws the new screen.
	static void Click(params string[] texts) {
		foreach (string text in texts) {
			// Host.Click searches only what the last frame drew.
			Assert.True(Host.Click(text), "no button " + text);
			Frames(2);
		}
	}

	static void Key() {
		Host.Press(KeyCode.Escape);
		Host.Frame();
	}

	static void Frames(int count) {
		for (int i = 0; i < count; i++) Host.Frame();
	}

	static bool Shows(string text) {
		return Host.drawn.Exists(d => d.text == text);
	}

	static GameObject Find(string name) {
		return Host.scene.Find(o => o.name == name);
	}

	static bool InGarage() {
		return Host.scene.Exists(o => o.GetComponent<menuoptions>() != null);
	}

	[Fact]
	public void SettingsLoadDefaultsRebuildsShortFileAndReadsValidOne() {
		// With no file, the defaults are written. The five lines are, in order, quality,
		// reflections, language, opponents and control.
		Load(1);
		Assert.Equal(new[] { "5", "2", "0", "1", "0" }, File.ReadAllLines(file));
		// A four-line file is rebuilt, and its quality line comes from the current quality level,
		// here 4.
		File.WriteAllLines(file, new[] { "1", "1", "1", "1" });
		QualitySettings.SetQualityLevel(4);
		Load(1);
		Assert.Equal(new[] { "4", "2", "0", "1", "0" }, File.ReadAllLines(file));
		File.WriteAllLines(file, new[] { "3", "4", "1", "2", "1" });
		Load(1);
		Assert.Equal(new[] { 3, 4, 1, 2, 1 }, new[] { menuoptions.quallvl, menuoptions.reflect, languages.lang, menuoptions.bots, menuoptions.rulen });
		Assert.Equal(3, QualitySettings.GetQualityLevel());
	}

	[Fact]
	public void GraphicsSaveWritesAllLinesAndBackRestoresTheFile() {
		Load(1);
		// Fast sets quality level 1 and Three sets opponents to 3, and Save writes both.
		Click("Options", "Graphics", "Quality: Fantastic", "Fast", "Reflections: Good", "Beautiful", "Opponents: One", "Three", "Save");
		Assert.Equal(new[] { "1", "3", "0", "3", "0" }, File.ReadAllLines(file));
		Assert.Equal(1, QualitySettings.GetQualityLevel());
		Assert.True(Shows("Controls"));
		// Back without Save restores the saved values and returns to the options page, ind 1.
		Click("Graphics", "Quality: Fast", "Fantastic", "Opponents: Three", "No");
		Assert.True(Shows("Quality: Fantastic"));
		Assert.True(Shows("Opponents: No"));
		Click("Back");
		Assert.Equal(new[] { 1, 3 }, new[] { menuoptions.quallvl, menuoptions.bots });
		Assert.Equal(1, menuoptions.ind);
	}

	[Fact]
	public void ControlsSaveTilt() {
		Load(1);
		// Tilt is stored as 1 in the fifth line.
		Click("Options", "Controls", "Control: Buttons", "Tilt", "Save");
		Assert.Equal("1", File.ReadAllLines(file)[4]);
	}

	[Fact]
	public void LinksOpenTheirAddressesAndStay() {
		Load(1);
		Click("Options", "Links", "Author's page");
		Assert.Equal("https://social.example/author-page", Application.lastURL);
		Click("Video channel");
		Assert.Equal("https://video.example/author-channel", Application.lastURL);
		Assert.Equal(4, menuoptions.ind);
	}

	[Fact]
	public void GarageExitNoGoesBackYesQuits() {
		Load(1);
		Click("Options", "Exit", "No");
		Assert.False(Application.quit);
		Assert.True(Shows("Links"));
		Click("Exit", "Yes");
		Assert.True(Application.quit);
	}

	[Fact]
	public void EscapePausesAndEscapeOrContinueResumes() {
		Load(2);
		Key();
		Assert.Equal(0, Time.timeScale);
		Assert.True(Shows("Main menu"));
		Key();
		Assert.Equal(1, Time.timeScale);
		Assert.False(Shows("Main menu"));
		Key();
		Click("Continue");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0, menupause.onoff);
	}

	[Fact]
	public void LeavingARaceLoadsTheGarageAfterAnyAd() {
		// A timer of 0 is not below 0, so no ad shows.
		Load(2);
		timeAd.timeAdmob = 0;
		Key();
		Click("Main menu", "Yes");
		// LOADING... is still the last frame's drawing while the scene is already the garage,
		// because the load runs at frame end. The next frame's Start clears loading.
		Assert.True(Shows("LOADING..."));
		Assert.True(InGarage());
		Frames(1);
		Assert.Equal(1, Time.timeScale);
		Assert.False(loadskr.loading);

		Load(2);
		// With the timer below 0 and no ad ready, WAIT... shows. The garage loads after more than
		// 50 frames and within 20 more.
		timeAd.timeAdmob = -1;
		Key();
		Click("Main menu", "Yes");
		Assert.True(Shows("WAIT..."));
		Frames(50);
		Assert.False(InGarage());
		Frames(20);
		Assert.True(InGarage());

		Load(2);
		timeAd.timeAdmob = -1;
		// A ready ad is shown and used up, and the timer starts over.
		admob.Admob.Instance().ready = true;
		Key();
		Click("Main menu", "Yes");
		Assert.True(InGarage());
		Assert.False(admob.Admob.Instance().ready);
		Assert.InRange(timeAd.timeAdmob, 119, 119.99f);
	}

	[Fact]
	public void PauseExitYesQuits() {
		Load(2);
		Key();
		Click("Exit", "Yes");
		Assert.True(Application.quit);
	}

	[Fact]
	public void ArrowsWrapAndSpawnShowsTheChosenCar() {
		Load(1);
		// From car 0, "<" wraps to car 2. The shown copy is destroyed and car 2 is copied in at
		// the spawn point.
		Click("<");
		Assert.Equal(2, spawn.numbcar);
		Assert.Null(Find("car 0"));
		Assert.Equal(Find("spawn").transform.position, Find("car 2").transform.position);
		Click(">");
		Assert.Null(Find("car 2"));
		Assert.NotNull(Find("car 0"));
		Click("Options");
		Assert.False(Shows("<"));
	}

	[Fact]
	public void BotBodyPartsShareOneListedColour() {
		// Loading without a frame lets the test fetch random_color before it runs and removes
		// itself.
		Host.Load(2);
		GameObject bot = Find("bot");
		random_color paint = bot.GetComponent<random_color>();
		Frames(1);
		Color body = Find("bot body").GetComponent<MeshRenderer>().materials[0].color;
		Assert.Equal(body, Find("bot roof").GetComponent<MeshRenderer>().materials[0].color);
		Assert.Contains(body, paint.col);
		Assert.Null(bot.GetComponent<random_color>());
	}

	[Fact]
	public void SpeedFollowsTheCarsForward() {
		Load(2);
		GameObject car = Find("car 0");
		// A 90-degree turn about y turns forward (0, 0, 1) into (1, 0, 0), so the velocity along
		// forward is -3. Speed is -12.3, and spe rounds it to -12.
		car.transform.rotation = Quaternion.Euler(0, 90, 0);
		car.GetComponent<Rigidbody>().velocity = new Vector3(-3, 5, 0);
		Frames(1);
		Assert.Equal(-12.3f, car.GetComponent<realspeed>().Speed, 3);
		Assert.Equal(-12, car.GetComponent<realspeed>().spe);
	}

	[Fact]
	public void PolesBecomeLamps() {
		Load(2);
		Assert.Null(GameObject.FindGameObjectWithTag("stolb"));
		// FindAll keeps scene order, so lamps[1] stands at the second pole's pose.
		GameObject[] lamps = Host.scene.FindAll(o => o.name == "lamp").ToArray();
		Assert.Equal(2, lamps.Length);
		Assert.Equal(new Vector3(-5, 0, 20), lamps[1].transform.position);
		Assert.Equal(Quaternion.Euler(0, 90, 0), lamps[1].transform.rotation);
	}

	[Fact]
	public void FpsShowsZeroUntilItsIntervalThenFramesOverTime() {
		Load(1);
		Frames(20);
		Assert.True(Shows(" fps: 0.00"));
		Frames(20);
		Drawn fps = Host.drawn.Find(d => d.kind == "GUILayout.Label");
		// Substring(6) skips " fps: ". At 60 frames a second the value falls between 59 and 63.
		Assert.InRange(float.Parse(fps.text.Substring(6)), 59, 63);
	}
}
