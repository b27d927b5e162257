/*
 * Follows the VR path: the globe's VR button, the timed tutorial, the VR globe scene, its
 * gyro-driven cameras and its debug GUI. Gyro readings come from the gyro command, given as
 * quaternion components, or from setting Input.gyro.attitude directly. Pitch reads the resulting x
 * angle as a value in -180..180.
 */
using UnityEngine;
using Xunit;

public class VrTests : GameTest
{
	/// <summary>
	/// DeltaAngle(0, x) folds 0..360 into -180..180; for example, 270 reads as -90.
	/// </summary>
	static float Pitch(string path) { return Mathf.DeltaAngle(0, Find(path).transform.localEulerAngles.x); }

	// Job 20: the VR button leads through the tutorial to the VR globe, where the head follows the gyro, and back.
	[Fact]
	public void VrModeRunsThroughTheTutorialAndBack()
	{
		Load("earth_detail");
		Do("click RightButtons/VRButton");
		Assert.Equal("tutorial", Application.loadedLevelName);
		// The tutorial must move on by itself within 9.1 s.
		Do("wait 9.1");
		Assert.Equal("earth_detail_vr", Application.loadedLevelName);
		// (0.7071, 0, 0, 0.7071) is a 90° turn about x, and the head's pitch must follow it to
		// between -90 and -85.
		Do("wait 1", "gyro 0.7071 0 0 0.7071");
		Assert.InRange(Pitch("Head"), -90f, -85f);
		Do("click \"UI Root/VRButton\"");
		Assert.Equal("earth_detail", Application.loadedLevelName);
	}

	[Fact]
	public void TutorialFadesInItsLoadIconAndItsButtonSkipsTheWait()
	{
		Load("tutorial");
		Do("wait 7.5");
		// At 7.5 s the load icon must be partly faded in and already rotated.
		Assert.InRange(Get<UISprite>("UI Root/LoadIcon").alpha, 0.3f, 0.7f);
		Assert.NotEqual(0f, Find("UI Root/LoadIcon").transform.localEulerAngles.z);
		Assert.True(Input.gyro.enabled);
		Do("click \"UI Root/VRButton\"");
		Assert.Equal("earth_detail_vr", Application.loadedLevelName);
	}

	[Fact]
	public void VrGlobeTurnsUnderBothSunsAndReturnsToThePose()
	{
		Load("earth_detail_vr");
		var armature = Find("Earth/Armature");
		var sunStatic = Find("SunStatic");
		var sunDynamic = Find("SunDynamic");
		Do("wait 0.2");
		Assert.False(armature.GetComponent<Animator>().enabled);
		// Timeline: the animator is off at 0.2 s, the armature is near 180° at 10.2 s, the dynamic
		// sun is up by 25.2 s, and at 50.2 s the static sun is back and the LookAt state plays.
		Do("wait 10");
		Assert.InRange(armature.transform.localEulerAngles.y, 175f, 185f);
		Assert.True(sunStatic.activeSelf);
		Do("wait 15");
		Assert.True(sunDynamic.activeSelf);
		Assert.False(sunStatic.activeSelf);
		Do("wait 25");
		Assert.True(sunStatic.activeSelf);
		Assert.False(sunDynamic.activeSelf);
		Assert.Equal(-1f, Find("Head/Main Camera").transform.localPosition.y, 3);
		Assert.True(armature.GetComponent<Animator>().enabled);
		Assert.Equal("Armature|LookAt", armature.GetComponent<Animator>().state);
	}

	[Fact]
	public void GyroCamerasTakeAnAttitudeOnlyWhileTurning()
	{
		Load("earth_detail_vr");
		Do("wait 1", "gyro 0.7071 0 0 0.7071");
		Assert.InRange(Pitch("Gyro2Camera"), -90f, -80f);
		Assert.InRange(Pitch("CameraRig/Camera"), -90f, -80f);
		// After the attitude is reset to identity, the head levels at 0 while both gyro cameras
		// stay near -90.
		Input.gyro.attitude = Quaternion.identity;
		Do("wait 1");
		Assert.InRange(Pitch("Gyro2Camera"), -90f, -88f);
		Assert.InRange(Pitch("CameraRig/Camera"), -90f, -88f);
		Assert.InRange(Pitch("Head"), -1f, 1f);
	}

	[Fact]
	public void GyroControllerDebugButtons()
	{
		Load("earth_detail_vr");
		Do("wait 1");
		Assert.InRange(Pitch("GyroCamera"), 85f, 90f);
		// With the controller switched off, the new gyro reading must not change GyroCamera's
		// pitch.
		Do("gui On/off gyro controller", "gyro 0.7071 0 0 0.7071");
		Assert.InRange(Pitch("GyroCamera"), 85f, 90f);
		Do("gui Reset camera rotation");
		Assert.True(Find("GyroCamera").transform.rotation == Quaternion.identity);
		Do("gui On/off gyro:");
		Assert.False(Input.gyro.enabled);
		Assert.Contains("pressed: On/off gyro: True", output.ToString());
	}

	[Fact]
	public void GyroCalibrationButtonTakesTheHeadingAway()
	{
		Load("earth_detail_vr");
		Do("wait 1", "gyro 0 0.7071 0 0.7071", "wait 2");
		// (0, 0.7071, 0, 0.7071) is a 90° turn about y, which reads 270 here; calibration must
		// bring the heading back near 0.
		Assert.Equal(270f, Find("GyroCamera").transform.localEulerAngles.y, 0);
		Do("gui Update gyro calibration", "wait 2");
		Assert.InRange(Mathf.DeltaAngle(0, Find("GyroCamera").transform.localEulerAngles.y), -1f, 1f);
	}
}
