/*
 * Checks the globe's zoom bar and the day bar. Wheel, pinch and slide commands set
 * ZoomElement/ZoomScroll, and its value drives the camera distance and the buildings volume. The
 * time bar drives the Earth's turn, the clock label and the sun and moon icons. Bar reads a
 * UIScrollBar by path, and most tests start from the values earth_detail loads with, such as a
 * zoom of 0.5.
 */
using UnityEngine;
using Xunit;

public class ZoomTimeTests : GameTest
{
	static UIScrollBar Bar(string path) { return Get<UIScrollBar>(path); }

	// Job 12: the wheel over the globe moves the zoom bar, the camera follows, the buildings volume shrinks.
	[Fact]
	public void WheelZoomsTheGlobe()
	{
		Load("earth_detail");
		// A wheel step of 0.1 lifts the bar from 0.5 to 0.6.
		Do("wait 5", "wheel GlobeArea 0.1", "wait 3");
		Assert.Equal(0.6f, Bar("ZoomElement/ZoomScroll").value, 3);
		// The camera's z is -900 + 698 × 0.6 = -481.2.
		Assert.Equal(-900 + 698 * 0.6f, Find("Camera_traveling/Main Camera").transform.localPosition.z, 1);
		var volume = Find("VisibleControllerBuildings").transform;
		Assert.Equal(159f, volume.localScale.y, 2);
		// The volume's position z of 79.5 is half of its 159 height.
		Assert.Equal(79.5f, volume.localPosition.z, 2);
	}

	[Theory]
	[InlineData(100, 0.7f)]
	[InlineData(-100, 0.3f)]
	public void PinchZoomsOnMobileOnly(float spread, float expected)
	{
		Application.platform = RuntimePlatform.Android;
		Load("earth_detail");
		// The expectations sit symmetrically about 0.5, so on Android the wheel leaves the bar
		// alone and a pinch of ±100 moves it by ±0.2.
		Do("wait 5", "wheel GlobeArea 0.1", "pinch GlobeArea " + spread);
		Assert.Equal(expected, Bar("ZoomElement/ZoomScroll").value, 3);
	}

	[Fact]
	public void WheelAwayFromTheGlobeDoesNotZoom()
	{
		Load("earth_detail");
		Do("wait 5", "hover GlobeArea on", "hover GlobeArea off");
		// The axis is set after the hover ends, so the bar must stay at 0.5.
		Input.SetAxis("Mouse ScrollWheel", 0.1f);
		Do("wait 0.1");
		Assert.Equal(0.5f, Bar("ZoomElement/ZoomScroll").value);
	}

	[Fact]
	public void BuildingsVolumeShrinksAtOnceAndGrowsBackSlowly()
	{
		Load("earth_detail");
		Do("wait 5", "slide ZoomElement/ZoomScroll 1");
		var volume = Find("VisibleControllerBuildings").transform;
		Assert.Equal(65f, volume.localScale.y, 2);
		Do("slide ZoomElement/ZoomScroll 0.5", "wait 1");
		// At zoom 1 the height drops to 65 at once; one second after returning to 0.5 it lies
		// between 100 and 200, still growing.
		Assert.InRange(volume.localScale.y, 100f, 200f);
		Assert.Equal(110f, volume.localPosition.z, 2);
	}

	// Job 13: the time bar turns the Earth and sets the label and line; run resumes the day from the bar.
	[Fact]
	public void TimeBarSetsTheTimeOfDay()
	{
		Load("earth_detail");
		Do("slide TimeElements/TimeBar 0.25", "wait 1");
		// A bar of 0.25 must read 05:59:57 AM and turn the Earth to 270°.
		Assert.Equal("05:59:57 AM", Get<UILabel>("TimeElements/TimeLabel").text);
		Assert.Equal(270f, Find("Globe/Earth").transform.localEulerAngles.y, 2);
		Assert.Equal(0.25f, Get<UISprite>("TimeElements/TimeLine").fillAmount, 4);
		Do("click TimeElements/RunButton", "wait 1");
		// One second of running must advance the bar from 0.25 to 0.255–0.26.
		Assert.InRange(Bar("TimeElements/TimeBar").value, 0.255f, 0.26f);
	}

	[Theory]
	[InlineData(0.1f, 1f, 0f)]
	[InlineData(0.3f, 0.8f, 0.2f)]
	[InlineData(0.6f, 0f, 1f)]
	[InlineData(0.9f, 0.6f, 0.4f)]
	public void SunAndMoonIconsFillByQuarter(float time, float moon, float sun)
	{
		Load("earth_detail");
		Do("click TimeElements/PlayButton");
		// The bar passes through 0.6 with a frame in between, so every case starts from the same
		// state before its own value.
		Bar("TimeElements/TimeBar").value = 0.6f;
		Do("wait 0.02");
		Bar("TimeElements/TimeBar").value = time;
		Do("wait 0.02");
		// For example, 0.3 gives moon 0.8 and sun 0.2, while 0.6 gives moon 0 and sun 1.
		Assert.Equal(moon, Get<UISprite>("TimeElements/IconMoon").fillAmount, 3);
		Assert.Equal(sun, Get<UISprite>("TimeElements/IconSun").fillAmount, 3);
	}

	[Fact]
	public void PlayButtonPressAndRunControlTheDay()
	{
		Load("earth_detail");
		var bar = Bar("TimeElements/TimeBar");
		var icon = Get<UISprite>("TimeElements/PlayButton/Icon");
		Do("click TimeElements/PlayButton");
		float paused = bar.value;
		Do("wait 1");
		Assert.Equal(paused, bar.value);
		Assert.Equal("Play_icon", icon.spriteName);
		Do("click TimeElements/PlayButton", "wait 1");
		Assert.True(bar.value > paused);
		Assert.Equal("Pause_icon", icon.spriteName);
		// Pressing and releasing the globe must pause the day just as the play button does.
		Do("press GlobeArea", "release GlobeArea");
		paused = bar.value;
		Do("wait 1");
		Assert.Equal(paused, bar.value);
		Assert.Equal("Play_icon", icon.spriteName);
	}

	[Fact]
	public void DayWrapsAtMidnightOnlyWhileRunning()
	{
		Load("earth_detail");
		// Without running, a bar of 1 stays at 1 and reads 11:59:51 PM; Run must wrap it below
		// 0.01 and show 12:00:0x.
		Do("slide TimeElements/TimeBar 1", "wait 1");
		Assert.Equal(1f, Bar("TimeElements/TimeBar").value);
		Assert.Equal("11:59:51 PM", Get<UILabel>("TimeElements/TimeLabel").text);
		Do("click TimeElements/RunButton");
		Assert.True(Bar("TimeElements/TimeBar").value < 0.01f);
		Assert.StartsWith("12:00:0", Get<UILabel>("TimeElements/TimeLabel").text);
	}

	[Fact]
	public void RotationButtonSwitchesCameraAndEarthRotation()
	{
		Load("earth_detail");
		var traveling = Find("Camera_traveling").transform;
		// The camera rig starts under Globe and moves under Earth after one click.
		Assert.Equal("Globe", traveling.parent.name);
		Do("click RightButtons/EarthRotationButton");
		Assert.Equal("Earth", traveling.parent.name);
		Assert.Equal("Earth_Earth_Rot", Get<UISprite>("RightButtons/EarthRotationButton").spriteName);
		Do("click RightButtons/EarthRotationButton");
		Assert.Equal("Globe", traveling.parent.name);
		Assert.Equal("Earth_Camera_Rot", Get<UISprite>("RightButtons/EarthRotationButton").spriteName);
	}
}
