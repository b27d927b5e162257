/*
 * Loads the globe scene, advances game time with the fixture's "wait" command and reads the
 * ambient animations back from transforms, material colours, texture offsets and the ship's audio
 * source. Most checks are ranges taken after about 30 seconds of play, so they test the speed of
 * each motion rather than one exact frame. Angles go through Mathf.DeltaAngle, so a wrapped
 * reading such as 330 counts as -30.
 */
using UnityEngine;
using Xunit;

public class AmbientTests : GameTest
{
	static Transform T(string path) { return Find(path).transform; }

	/// <summary>
	/// The object must be active, because Find asserts that before the MeshRenderer is read.
	/// </summary>
	static float Alpha(string path) { return Get<MeshRenderer>(path).material.color.a; }

	// Job 16: moon, satellite, aircraft, ships, stars, pole, water, a turning building, the ship sound and the "get pro" pulse.
	[Fact]
	public void SurroundingsOfTheGlobeMove()
	{
		Load("earth_detail");
		var ship = Get<AudioSource>("SoundObjects/ShipSound");
		Assert.True(ship.isPlaying);
		Assert.Equal("Ship", ship.clip.name);
		Do("set Preview3D/Postament BuildingsRotation.isRun True", "wait 30.1");
		// The set command and the wait run one after the other, so the moon reads 15 to 15.1
		// degrees after about 30 seconds of game time.
		Assert.InRange(T("MoonOrbit").localEulerAngles.z, 15f, 15.1f);
		Assert.InRange(T("SputnicOrbit").localEulerAngles.z, 30f, 45.2f);
		Assert.InRange(T("AircraftOrbit").localEulerAngles.z, 30f, 45.2f);
		Assert.InRange(T("Globe/Earth/Ship1").localEulerAngles.z, 3f, 3.5f);
		Assert.InRange(T("Stars").forward.z, -0.9f, -0.8f);
		Assert.InRange(T("Globe/Earth/Pole").forward.y, -1f, -0.999f);
		Assert.InRange(T("Preview3D/Postament").localEulerAngles.z, 301f, 301.5f);
		Assert.Equal(0f, T("Preview3D/ObjectsPreview/Kremlin").localEulerAngles.z);
		Assert.InRange(Get<MeshRenderer>("Globe/Earth/Oceans/Water1").material.GetTextureOffset("_DetailAlbedoMap").x, 0.75f, 0.76f);
		Assert.InRange(T("RightButtons/GetProButton").localScale.x, 0.8f, 0.95f);
	}

	[Fact]
	public void AimRingsTurnAtTheirOwnSpeeds()
	{
		Load("earth_detail");
		Do("wait 1");
		float ring1 = Mathf.DeltaAngle(0, T("Aim/Ring1").localEulerAngles.z);
		Assert.InRange(ring1, -31f, -29f);
		// DeltaAngle folds the 0..360 euler angle into -180..180. With Ring1 reading 330, ring1 is
		// -30, so Ring2 must read 60 and Ring3 -90, to two decimals.
		Assert.Equal(-2 * ring1, Mathf.DeltaAngle(0, T("Aim/Ring2").localEulerAngles.z), 2);
		Assert.Equal(3 * ring1, Mathf.DeltaAngle(0, T("Aim/Ring3").localEulerAngles.z), 2);
	}

	[Fact]
	public void NorthernLightsStretchAlongBothAxes()
	{
		Load("earth_detail");
		Do("wait 60");
		Assert.True(T("Globe/Earth/NLights/NLight1").localScale.z > 1 || T("Globe/Earth/NLights/NLight2").localScale.z > 1);
		Assert.True(T("Globe/Earth/NLights/NLight1").localScale.x > 1 || T("Globe/Earth/NLights/NLight2").localScale.x > 1);
	}

	[Fact]
	public void LightObjectsFadeInTurnAndSpinApart()
	{
		Load("earth_detail");
		Do("wait 2.1");
		Assert.InRange(Alpha("LightObjects/Glow1"), 0f, 0.05f);
		Assert.InRange(Alpha("LightObjects/Glow3"), 0.45f, 0.51f);
		Do("wait 2");
		Assert.InRange(Alpha("LightObjects/Glow1"), 0.45f, 0.51f);
		Assert.InRange(Alpha("LightObjects/Glow3"), 0f, 0.05f);
		// Glow0 and Glow1 must have turned by equal angles in opposite directions.
		Assert.Equal(-Mathf.DeltaAngle(0, T("LightObjects/Glow0").localEulerAngles.z), Mathf.DeltaAngle(0, T("LightObjects/Glow1").localEulerAngles.z), 2);
	}

	[Fact]
	public void GetProClickEndsThePulseAfterTheCurrentCycle()
	{
		Load("earth_detail");
		Do("click RightButtons/GetProButton", "wait 30.1");
		// After the click the pulse is still running 30.1 seconds later, which shows that the
		// current cycle is finished first.
		Assert.True(T("RightButtons/GetProButton").localScale.x < 1);
		Do("wait 30.6");
		// 30.6 more seconds later the scale must be exactly 1, which shows that the pulse has
		// stopped and is not just passing through full size.
		Assert.Equal(1f, T("RightButtons/GetProButton").localScale.x);
	}
}
