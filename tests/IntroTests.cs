// Jobs 1-3: the intro, the VR intro and the globe's start-up.
using System.Linq;
using UnityEngine;
using Xunit;

public class IntroTests : GameTest
{
	[Fact]
	public void IntroSkipsToGlobe()
	{
		Load("start");
		// Space at 2.5 seconds skips the intro. Two seconds later the globe is loaded and the
		// intro music has stopped.
		Do("wait 2.5", "key Space", "wait 2");
		Assert.Equal("earth_detail", Application.loadedLevelName);
		Assert.False(Get<AudioSource>("MusicPlayer").isPlaying);
	}

	[Fact]
	public void TimedIntroIgnoresSpaceBeforeTwoSecondsAndOnceItsEndingBegan()
	{
		Load("start");
		Do("wait 1.5", "key Space", "wait 3");
		Assert.Equal("start", Application.loadedLevelName);
		// Game time is 16 seconds (1.5 + 3 + 11.5) when this Space is pressed, and it is still
		// ignored.
		Do("wait 11.5", "key Space", "wait 3.8");
		Assert.Equal("start", Application.loadedLevelName);
		// The scene changes between 19.8 and 20.0 seconds of game time, and the music keeps
		// playing into the globe.
		Do("wait 0.2");
		Assert.Equal("earth_detail", Application.loadedLevelName);
		Assert.True(Get<AudioSource>("MusicPlayer").isPlaying);
	}

	[Fact]
	public void VrIntroEasesBothEyesAndLoadsVrGlobe()
	{
		Load("start_vr");
		Do("wait 3");
		float left = Get<Camera>("Main Camera/Camera_L").fieldOfView;
		Assert.InRange(left, 100, 160);
		// Both eye cameras must share the same eased field of view.
		Assert.Equal(left, Get<Camera>("Main Camera/Camera_R").fieldOfView);
		// The VR globe has loaded by 20.2 seconds (3 + 17.2).
		Do("wait 17.2");
		Assert.Equal("earth_detail_vr", Application.loadedLevelName);
	}

	[Fact]
	public void GlobeStartUp()
	{
		// Sets a different value first, so the assertion shows that the globe scene itself sets
		// NeverSleep.
		Screen.sleepTimeout = SleepTimeout.SystemSetting;
		Load("start");
		Load("earth_detail");
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Assert.False(Get<AudioLowPassFilter>("MusicPlayer").enabled);
		Do("wait 3.1");
		var camera = Find("Main Camera");
		// At 3.1 seconds the camera is still far out, at -1100, and zoom input is off. By 6.1
		// seconds zoom is on and the camera has moved in to between -600 and -540.
		Assert.Equal(-1100, camera.transform.localPosition.z, 1);
		Assert.False(camera.GetComponent<EarthDetail_ZoomController>().enabled);
		Do("wait 3");
		Assert.True(camera.GetComponent<EarthDetail_ZoomController>().enabled);
		Assert.InRange(camera.transform.localPosition.z, -600, -540);
		Assert.Equal(1, PlayerPrefs.GetInt("firstRun"));
		// A first run writes these defaults: sensitivity 0, rotation 0.05, sound 0.5 and music
		// 0.5.
		Assert.Equal(new[] { 0, 0.05f, 0.5f, 0.5f }, new[] { "sensitivity", "rotation", "sound", "music" }.Select(k => PlayerPrefs.GetFloat(k)));
		Assert.Equal(16, Find("Levels/Level1").transform.childCount);
		Assert.Equal(0, Find("Levels/Level4").transform.childCount);
		var block = Find("Levels/Level1/1_1/2_1/3_1").transform;
		// The expected order is the transform's child order, not a sorted one.
		Assert.Equal("4_1 4_129 4_2 4_130", string.Join(" ", block.Cast<Transform>().Select(t => t.name)));
		Assert.Equal("4_3", Get<MeshRenderer>("Detail/2_3").material.mainTexture.name);
		Assert.Equal("FPS: 50", Get<UILabel>("FPS").text);
	}

	[Fact]
	public void LaterRunKeepsSavedSettings()
	{
		PlayerPrefs.SetInt("firstRun", 1);
		PlayerPrefs.SetFloat("music", 0.2f);
		Load("earth_detail");
		Do("wait 0.1");
		Assert.Equal(0.2f, PlayerPrefs.GetFloat("music"));
		// Because firstRun is already set, the saved music value is kept and no rotation default
		// is written.
		Assert.False(PlayerPrefs.HasKey("rotation"));
	}
}
