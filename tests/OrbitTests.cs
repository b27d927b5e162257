// Job 11: orbiting the globe by dragging.
using UnityEngine;
using Xunit;

public class OrbitTests : GameTest
{
	const string Swipe = "drag GlobeArea 300 384 700 384";

	/// <summary>
	/// Returns the rig's euler angles: y is the orbit's yaw and x its pitch.
	/// </summary>
	static Vector3 Rig() { return Find("Camera_traveling").transform.localEulerAngles; }

	/// <summary>How far the drag turns the rig once it has coasted to rest.</summary>
	float Turn(string drag)
	{
		float before = Rig().y;
		Do(drag, "wait 5");
		// DeltaAngle gives the signed shortest difference, so going from 350 to 10 counts as a
		// turn of 20, not -340.
		return Mathf.DeltaAngle(before, Rig().y);
	}

	[Fact]
	public void DragOrbitsTheGlobeAndCoasts()
	{
		Load("earth_detail");
		Do("wait 6", Swipe);
		float released = Rig().y;
		Assert.InRange(released, 1, 20);
		Do("wait 0.5");
		Assert.True(Rig().y > released + 5);
		Do("wait 5");
		float rest = Rig().y;
		Do("wait 1");
		Assert.Equal(rest, Rig().y, 2);
	}

	[Fact]
	public void PitchStopsAtSeventyDegrees()
	{
		Load("earth_detail");
		Do("wait 6");
		for (int i = 0; i < 5; i++)
		{
			Do("drag GlobeArea 500 100 500 700", "wait 0.3");
			// Pitch must never pass beyond 290, which is -70 in the 0..360 form of the angle.
			Assert.False(Rig().x > 270 && Rig().x < 290);
		}
		Assert.Equal(290, Rig().x, 1);
		for (int i = 0; i < 8; i++)
		{
			Do("drag GlobeArea 500 700 500 100", "wait 0.3");
			Assert.False(Rig().x > 70 && Rig().x < 90);
		}
		Assert.Equal(70, Rig().x, 1);
	}

	[Fact]
	public void DragOffTheGlobeOrAfterTwoTouchesDoesNotOrbit()
	{
		Load("earth_detail");
		Do("wait 6");
		Assert.True(Turn(Swipe) > 10);
		Assert.Equal(0, Turn("drag CountriesListPanel 300 384 700 384"), 1);
		Input.touches.Add(new Touch { fingerId = 0, position = new Vector2(400, 384) });
		Input.touches.Add(new Touch { fingerId = 1, position = new Vector2(600, 384) });
		Assert.Equal(0, Turn(Swipe), 1);
		Input.touches.RemoveAt(1);
		Assert.Equal(0, Turn(Swipe), 1);
		Input.touches.Clear();
		Assert.True(Turn(Swipe) > 10);
	}

	[Fact]
	public void DragTurnsLessZoomedOutAndSensitivitySetsTheSpeed()
	{
		Load("earth_detail");
		Do("wait 6", "slide ZoomElement/ZoomScroll 1", "wait 5");
		float zoomedIn = Turn(Swipe);
		Do("slide ZoomElement/ZoomScroll 0", "wait 5");
		float zoomedOut = Turn(Swipe);
		// Zoomed out, the same swipe must turn less than 97% of the zoomed-in turn.
		Assert.True(zoomedOut < zoomedIn * 0.97f);
		Do("slide Settings/SensitivityBar 1");
		// After the sensitivity change, the turn must differ from the zoomed-out one once rounded
		// to whole degrees.
		Assert.NotEqual(zoomedOut, Turn(Swipe), 0);
	}
}
