// Jobs 8-10: tapping the globe's objects, closing their preview, zooming and turning it.
using UnityEngine;
using Xunit;

public class PreviewTests : GameTest
{
	/// <summary>
	/// Path of the preview's description label, read by two tests for the object's text.
	/// </summary>
	const string Text = "PreviewPanel/PreviewScrollView/Content/Text";

	/// <summary>Taps the globe area where the main camera shows the object at path.</summary>
	void Tap(string path)
	{
		// The object's world position becomes viewport coordinates (0..1), which are scaled to a
		// 1024×768 tap and truncated; for example, a viewport point (0.5, 0.25) becomes "tap
		// GlobeArea 512 192".
		var v = Get<Camera>("Main Camera").WorldToViewportPoint(Find(path).transform.position);
		Do("tap GlobeArea " + (int)(v.x * 1024) + " " + (int)(v.y * 768));
	}

	/// <summary>
	/// The preview zoom is read as the x scale of the preview root; the tests expect 1 after a new
	/// tap and a value within 1 to 2 under the buttons.
	/// </summary>
	static float Scale() { return Find("Preview3D/ObjectsPreview").transform.localScale.x; }

	/// <summary>
	/// Unity reports this angle in 0..360, so a turn to the right reads near 270 rather than -90.
	/// </summary>
	static float Turn() { return Find("Preview3D/ObjectsPreview").transform.localEulerAngles.y; }

	[Fact]
	public void TapOnObjectOpensItsPreview()
	{
		Load("earth_detail");
		Do("wait 5");
		Tap("SputnicOrbit/Sputnic_03");
		Do("wait 1");
		Assert.Equal("Satellite", Get<UILabel>("PreviewPanel/HeadLabel").text);
		Assert.Contains("artificial satellite", Get<UILabel>(Text).text);
		// A y of 0 is the panel's open position; the close-button test expects -2200 once it is
		// put away.
		Assert.Equal(0, Find("PreviewPanel").transform.localPosition.y, 1);
		Assert.True(Get<MeshRenderer>("ObjectsPreview/Sputnic_03").enabled);
		var aim = Find("Aim");
		// The aim must follow the tapped object's own transform, not a copy of it.
		Assert.Same(Find("SputnicOrbit/Sputnic_03").transform, aim.GetComponent<FollowTarget>().target);
		Assert.True(aim.GetComponent<FollowTarget>().enabled);
		Assert.Equal(1, aim.GetComponent<UISprite>().alpha);
	}

	[Fact]
	public void ObjectWithoutContentSaysNoDataAndNewTapResetsZoom()
	{
		Load("earth_detail");
		Do("wait 5");
		Tap("MoonOrbit/Moon");
		Do("press PreviewPanel/ZoomUp", "wait 1", "release PreviewPanel/ZoomUp");
		// One second of ZoomUp must pass 1.3, so that the check after the next tap shows the reset
		// back to 1 (two decimals).
		Assert.True(Scale() > 1.3f);
		Tap("UFO");
		Do("wait 1");
		Assert.Equal(1, Scale(), 2);
		Assert.Equal("UFO", Get<UILabel>("PreviewPanel/HeadLabel").text);
		Assert.Contains("No data", Get<UILabel>(Text).text);
	}

	[Fact]
	public void TapOnEmptySpacePulsesTheCursorAndHidesTheAim()
	{
		Load("earth_detail");
		Do("wait 5");
		Tap("MoonOrbit/Moon");
		// The point 1000,740 is meant to hit no object; the cursor must jump to the UI camera's
		// world point for that screen spot.
		Do("wait 1", "tap GlobeArea 1000 740", "wait 0.1");
		var cursor = Find("Cursor");
		Assert.Equal(Get<Camera>("UICamera").ScreenToWorldPoint(new Vector3(1000, 740, 0)), cursor.transform.position);
		Assert.True(cursor.GetComponent<UISprite>().alpha > 0);
		Assert.True(cursor.transform.localScale.x > 1);
		// After another second the aim is hidden, but the preview still names the Moon from the
		// earlier tap.
		Do("wait 1");
		Assert.Equal(0, Get<UISprite>("Aim").alpha);
		Assert.Equal("Moon", Get<UILabel>("PreviewPanel/HeadLabel").text);
	}

	[Fact]
	public void PressOnGlobeStopsTheEarthAndTheFlight()
	{
		Load("earth_detail");
		Do("wait 6", "press GlobeArea");
		Assert.Equal("Play_icon", Get<UISprite>("PlayButton/Icon").spriteName);
		// Choosing China starts a camera move; pressing the globe half a second later must freeze
		// the rig's rotation and the zoom bar for the next two seconds.
		Do("release GlobeArea", "click CountriesScrollView/UIGrid/China", "wait 0.5", "press GlobeArea");
		var rig = Find("Camera_traveling").transform;
		Quaternion turn = rig.rotation;
		float zoom = Get<UIScrollBar>("ZoomElement/ZoomScroll").value;
		Do("wait 2");
		Assert.Equal(turn, rig.rotation);
		Assert.Equal(zoom, Get<UIScrollBar>("ZoomElement/ZoomScroll").value);
		Assert.True(zoom < 1);
	}

	[Fact]
	public void CloseButtonPutsThePreviewAway()
	{
		Load("earth_detail");
		Do("wait 5");
		Tap("MoonOrbit/Moon");
		Do("wait 1", "click PreviewPanel/CloseBut", "wait 1");
		// -2200 is the closed position; the right-hand buttons return to x 0 and the Moon's
		// preview mesh stops rendering.
		Assert.Equal(-2200, Find("PreviewPanel").transform.localPosition.y, 1);
		Assert.Equal(0, Find("RightButtons").transform.localPosition.x, 1);
		Assert.False(Get<MeshRenderer>("ObjectsPreview/Moon").enabled);
		Assert.Equal(0, Get<UISprite>("Aim").alpha);
	}

	[Fact]
	public void EscapeHidesOnlyTheAim()
	{
		Load("earth_detail");
		Do("wait 5");
		Tap("MoonOrbit/Moon");
		// Escape clears only the aim, so the panel stays at its open y of 0.
		Do("wait 1", "key Escape", "wait 1");
		Assert.Equal(0, Get<UISprite>("Aim").alpha);
		Assert.Equal(0, Find("PreviewPanel").transform.localPosition.y, 1);
	}

	[Fact]
	public void PreviewZoomsAndTurnsWithItsButtons()
	{
		Load("earth_detail");
		Do("wait 5");
		Tap("MoonOrbit/Moon");
		Do("press PreviewPanel/ZoomUp", "wait 1", "release PreviewPanel/ZoomUp", "wait 1");
		Assert.Equal(1.5f, Scale(), 1);
		Do("press PreviewPanel/LeftBut", "wait 1", "release PreviewPanel/LeftBut", "wait 0.5");
		// One second on LeftBut turns the preview by about 90 degrees.
		Assert.InRange(Turn(), 88, 94);
	}

	[Fact]
	public void PreviewZoomStaysBetweenOneAndTwo()
	{
		Load("earth_detail");
		Do("wait 5");
		Tap("MoonOrbit/Moon");
		// Three seconds of ZoomUp stops at 2, and three seconds of ZoomDown stops at 1, which is
		// how the limits are checked.
		Do("press PreviewPanel/ZoomUp", "wait 3", "release PreviewPanel/ZoomUp", "wait 1");
		Assert.Equal(2, Scale(), 1);
		Do("press PreviewPanel/ZoomDown", "wait 3", "release PreviewPanel/ZoomDown", "wait 1");
		Assert.Equal(1, Scale(), 1);
	}

	[Theory]
	[InlineData(RuntimePlatform.LinuxPlayer, "wheel PreviewPanel/PreviewArea ", "1")]
	[InlineData(RuntimePlatform.Android, "pinch PreviewPanel/PreviewArea ", "100")]
	public void PreviewZoomsByWheelOnDesktopAndPinchOnMobile(RuntimePlatform platform, string command, string amount)
	{
		// The platform is set before Load, so the scene runs under the chosen platform.
		Application.platform = platform;
		Load("earth_detail");
		Do("wait 5");
		Tap("MoonOrbit/Moon");
		// Command and amount are joined, e.g. "wheel PreviewPanel/PreviewArea 1" and then "...-1";
		// the first must zoom beyond 1.005 and the second must zoom back below that.
		Do(command + amount, "wait 1");
		float zoomed = Scale();
		Assert.True(zoomed > 1.005f);
		Do(command + "-" + amount, "wait 1");
		Assert.True(Scale() < zoomed);
	}

	[Fact]
	public void PreviewTurnsBackByRightButtonAndDragButNotAFlag()
	{
		Load("earth_detail");
		Do("wait 5");
		Tap("MoonOrbit/Moon");
		Do("press PreviewPanel/RightBut", "wait 1", "release PreviewPanel/RightBut");
		// One second on RightBut reads about 270, which is a turn of -90.
		Assert.InRange(Turn(), 266, 272);
		// Hover comes before the drag; a drag of 200 px to the right must turn the preview back by
		// about 100 degrees, to 166–172.
		Do("hover PreviewPanel/PreviewArea on", "drag PreviewPanel/PreviewArea 400 300 600 300");
		Assert.InRange(Turn(), 166, 172);
		// After France is chosen, the LeftBut press must leave the angle where the drag put it.
		Do("click CountriesScrollView/UIGrid/France", "press PreviewPanel/LeftBut", "wait 1", "release PreviewPanel/LeftBut");
		Assert.InRange(Turn(), 166, 172);
	}
}
