/*
 * Checks the settings sliders and the right-side toggles by loading a scene, driving it with text
 * commands through Do, and then reading component state, PlayerPrefs and log output. The slider
 * tests assert both the live effect (volumes, camera speed, labels, fill lines) and the saved
 * floats, under the same pref names that the launch test writes before loading. LoadWithSoundRange
 * changes the SoundController's range between loading and the first step, so a test can see how a
 * narrowed range maps the bar to the saved value and back again. The two toggle tests share the
 * Toggles list, check four layer objects and read one building light's emission.
 */
using UnityEngine;
using Xunit;

public class SettingsTests : GameTest
{
	/// <summary>
	/// Five toggle names, clicked in this order; the tests check only four layer objects, and the
	/// fifth effect is read from a building light's emission.
	/// </summary>
	static readonly string[] Toggles = { "CountriesToggle", "BuildingsToggle", "GridToggle", "OceansToggle", "LightsToggle" };

	static Color Emission(GameObject light) { return light.GetComponent<MeshRenderer>().material.GetColor("_Emission"); }

	// Job 14: the four sliders set music, sound, orbit speed and day speed, draw their lines and save their prefs.
	[Fact]
	public void SlidersSetTheirEffectsAndSave()
	{
		Load("start");
		// The waits and the Space key lead from the start scene to the globe, as ToGlobe in
		// StoreTests does.
		Do("wait 2.5", "key Space", "wait 2");
		Do("slide Settings/MusicBar 0.3", "slide Settings/SoundBar 0.4", "slide Settings/SensitivityBar 0.5", "slide Settings/RotationBar 0.5");
		Assert.Equal(0.3f, Get<AudioSource>("MusicPlayer").volume, 3);
		// A sound bar of 0.4 must give the ship sound 0.2, half of the bar value.
		Assert.Equal(0.2f, Get<AudioSource>("SoundObjects/ShipSound").volume, 3);
		Assert.Equal(0.025f, Get<EarthDetail_CameraController>("Camera_traveling").speed, 4);
		// A rotation bar of 0.5 reads "x4"; the launch test expects "x6" from a saved 0.9.
		Assert.Equal("x4", Get<UILabel>("Settings/SpeedLabel").text);
		Assert.Equal(0.5f, Get<UISprite>("Settings/RotationLine").fillAmount, 3);
		Assert.Equal(0.4f, Get<UISprite>("Settings/SoundLine").fillAmount, 3);
		float day = Get<UIScrollBar>("TimeElements/TimeBar").value;
		Do("wait 1");
		// Over one second the day bar must advance by 50 × 0.00055 = 0.0275 (four decimals).
		Assert.Equal(day + 50 * 0.00055f, Get<UIScrollBar>("TimeElements/TimeBar").value, 4);
		Assert.Equal(0.3f, PlayerPrefs.GetFloat("music"), 3);
		Assert.Equal(0.4f, PlayerPrefs.GetFloat("sound"), 3);
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("sensitivity"), 3);
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("rotation"), 3);
	}

	[Fact]
	public void SavedSettingsComeBackAtLaunch()
	{
		// firstRun is set along with the four values before the scene loads.
		PlayerPrefs.SetInt("firstRun", 1);
		PlayerPrefs.SetFloat("music", 0.2f);
		PlayerPrefs.SetFloat("sound", 0.6f);
		PlayerPrefs.SetFloat("sensitivity", 0.5f);
		PlayerPrefs.SetFloat("rotation", 0.9f);
		Load("earth_detail");
		Do("wait 0.1");
		Assert.Equal(0.2f, Get<UIScrollBar>("Settings/MusicBar").value, 3);
		Assert.Equal(0.6f, Get<UIScrollBar>("Settings/SoundBar").value, 3);
		Assert.Equal(0.025f, Get<EarthDetail_CameraController>("Camera_traveling").speed, 4);
		Assert.Equal("x6", Get<UILabel>("Settings/SpeedLabel").text);
		Assert.Equal(0.5f, Get<UISprite>("Settings/SensitivityLine").fillAmount, 3);
		Assert.Equal(0.2f, Get<UISprite>("Settings/MusicLine").fillAmount, 3);
	}

	[Fact]
	public void SoundSliderSparesTheMusicAndTapsAtItsVolume()
	{
		Load("start");
		Do("wait 2.5", "key Space", "wait 2", "slide Settings/SoundBar 0.4");
		// Moving only the sound bar must leave the music at 0.5.
		Assert.Equal(0.5f, Get<AudioSource>("MusicPlayer").volume, 3);
		// The Tap source is found by its clip name; it must exist at the bar's 0.4 volume and be
		// gone 0.2 s later.
		var tap = System.Array.Find(Object.FindObjectsOfType<AudioSource>(), s => s.clip != null && s.clip.name == "Tap");
		Assert.NotNull(tap);
		Assert.Equal(0.4f, tap.volume, 3);
		Do("wait 0.2");
		Assert.DoesNotContain(Object.FindObjectsOfType<AudioSource>(), s => s.clip != null && s.clip.name == "Tap");
	}

	static void LoadWithSoundRange(float min, float max)
	{
		// Loop is used directly instead of Load, so the range is changed after the scene loads but
		// before the next frame runs.
		Loop.LoadScene("earth_detail");
		var sound = Object.FindObjectOfType<SoundController>();
		sound.min = min;
		sound.max = max;
		Loop.Step();
	}

	[Fact]
	public void SoundSliderInANarrowRangeComesBackWhereItWas()
	{
		LoadWithSoundRange(0.2f, 0.6f);
		Do("wait 0.1", "slide Settings/SoundBar 0.5");
		// A bar of 0.5 in the range [0.2, 0.6] saves 0.2 + 0.5 × 0.4 = 0.4; reloading with the
		// same range must map 0.4 back to (0.4 − 0.2) / 0.4 = 0.5.
		Assert.Equal(0.4f, PlayerPrefs.GetFloat("sound"), 3);
		LoadWithSoundRange(0.2f, 0.6f);
		Assert.Equal(0.5f, Get<UIScrollBar>("Settings/SoundBar").value, 3);
		Assert.Equal(0.5f, Get<UISprite>("Settings/SoundLine").fillAmount, 3);
	}

	// Job 15: each layer toggle hides its layer, the sun button swaps the suns, the brightness bar sets both.
	[Fact]
	public void TogglesHideLayersAndSunControlsLight()
	{
		Load("earth_detail");
		var targets = new[] { Find("Labels/ListCountriesLabels"), Find("Globe/Earth/Buildings"), Find("Globe/Earth/Grid"), Find("Globe/Earth/Oceans") };
		var sunStatic = Find("SunStatic");
		foreach (var t in Toggles) Do("click RightButtons/" + t);
		foreach (var t in targets) Assert.False(t.activeSelf);
		foreach (var t in Toggles)
		{
			Assert.Equal("Trigger_off", Get<UISprite>("RightButtons/" + t).spriteName);
			// The icon sits at x 34 when off; the second-press test expects -34 when on.
			Assert.Equal(34f, Find("RightButtons/" + t + "/Icon").transform.localPosition.x);
		}
		Assert.Equal(new Color(0, 0, 0, 0), Emission(Find("Globe/Earth/BuildingLights/Light1")));
		Do("click RightButtons/SunButton", "slide Settings/SunBrightBar 0.5");
		Assert.False(sunStatic.activeSelf);
		Assert.Equal("Earth_SpotLight", Get<UISprite>("RightButtons/SunButton").spriteName);
		// A brightness of 0.5 must give both suns an intensity of 0.75.
		Assert.Equal(0.75f, Get<Light>("SunDynamic").intensity, 3);
		Assert.Equal(0.75f, sunStatic.GetComponent<Light>().intensity, 3);
	}

	[Fact]
	public void SecondPressTurnsEachLayerBackOn()
	{
		Load("earth_detail");
		var targets = new[] { Find("Labels/ListCountriesLabels"), Find("Globe/Earth/Buildings"), Find("Globe/Earth/Grid"), Find("Globe/Earth/Oceans") };
		foreach (var t in Toggles) Do("click RightButtons/" + t, "click RightButtons/" + t);
		foreach (var t in targets) Assert.True(t.activeSelf);
		foreach (var t in Toggles)
		{
			Assert.Equal("Trigger_on", Get<UISprite>("RightButtons/" + t).spriteName);
			Assert.Equal(-34f, Find("RightButtons/" + t + "/Icon").transform.localPosition.x);
		}
		Assert.Equal(0.235f, Emission(Find("Globe/Earth/BuildingLights/Light0")).r, 3);
		Do("click RightButtons/SunButton", "click RightButtons/SunButton");
		Assert.True(Find("SunStatic").activeSelf);
		// GameObject.Find returns only active objects, so null here means no active SunDynamic
		// after two clicks.
		Assert.Null(GameObject.Find("SunDynamic"));
		Assert.Equal("Earth_SunLight", Get<UISprite>("RightButtons/SunButton").spriteName);
	}
}
