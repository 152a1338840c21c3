/*
 * Reaches each map through menu taps and checks its camera script: degrees turned per dragged
 * pixel, how zoom, pause, missions and the axes setting change that, the order in which yaw and
 * pitch combine, and the score popup's rise and fade.
 */
using System;
using UnityEngine;
using Xunit;
using static MenuTests;

// Jobs 7 to 9: the maps that the menu loads, their drag-to-aim cameras and the score popup.
public class MapTests
{
	/// <summary>
	/// Returns the map's camera script through dynamic, since its type differs by map.
	/// </summary>
	static dynamic Map (string prefs, params string[] clicks)
	{
		Game.Start(prefs);
		Game.Do(clicks);
		return Program.Camera();
	}

	static void AssertRotation (double x, double y, double z, double w, Quaternion actual)
	{
		Assert.Equal(new[] { x, y, z, w }, new double[] { actual.x, actual.y, actual.z, actual.w }, (a, b) => Math.Abs(a - b) < 1e-5);
	}

	static double Sin (double degrees) => Math.Sin(degrees * Math.PI / 180);
	static double Cos (double degrees) => Math.Cos(degrees * Math.PI / 180);

	[Fact]
	public void Map1DragTurnsHalfADegreeAPixelWithinItsLimits ()
	{
		dynamic camera = Map("", Play, Rural, M24);
		Assert.Same(GameObject.Find("M24_Gun").GetComponent<Gun>(), camera.gunZooming);
		Game.Do("drag 100 0");
		// 100 px at half a degree each give 50, a 50° turn about up, so the quaternion holds sin
		// and cos of 25°.
		Assert.Equal(50f, camera.rotationX);
		AssertRotation(0, Sin(25), 0, Cos(25), camera.transform.localRotation);
		Game.Do("drag 0 100");
		// 100 px would give 50, so 20 is the pitch limit.
		Assert.Equal(20f, camera.rotationY);
		Game.Do("zoom", "drag 100 0");
		Assert.Equal(60f, camera.rotationX, 4);
		// Zoomed, 100 px added only 10. A drag at (1200, 300) instead of the centre, one while
		// paused and one with missions open each leave that 60.
		Game.Do("drag 100 0 1200 300", "pause", "drag 100 0", "pause", "missions", "drag 100 0");
		Assert.Equal(60f, camera.rotationX, 4);
	}

	[Fact]
	public void Map1TurnsYawThenPitchAndEachAxisAlone ()
	{
		dynamic camera = Map("", Play, Rural, M24);
		Game.Do("drag 40 20");
		// 40 and 20 px give yaw 20 and pitch 10, and this is AngleAxis(20, up) * AngleAxis(10,
		// -right), whose x is cos10·(-sin5).
		AssertRotation(-Cos(10) * Sin(5), Sin(10) * Cos(5), Sin(10) * Sin(5), Cos(10) * Cos(5), camera.transform.localRotation);
		// With MouseX only yaw moves and the pitch of 10 drops out of the rotation; with MouseY
		// only pitch moves.
		Game.Do("axes MouseX", "drag 40 20");
		Assert.Equal(10f, camera.rotationY);
		AssertRotation(0, Sin(20), 0, Cos(20), camera.transform.localRotation);
		Game.Do("axes MouseY", "drag 40 20");
		Assert.Equal(40f, camera.rotationX);
		AssertRotation(-Sin(10), 0, 0, Cos(10), camera.transform.localRotation);
	}

	[Fact]
	public void Map2DragTurnsThreeTenthsOfADegreeAPixel ()
	{
		// Both unlocks are saved as bought, so Urban and Semi open at once.
		dynamic camera = Map("Map2Status=1\nWeapon2Status=1", Play, Urban, Semi);
		Assert.Equal(2, Program.level);
		Assert.Same(GameObject.Find("M24_Semi").GetComponent<Gun>(), camera.gunZooming);
		Game.Do("drag 100 0");
		Assert.Equal(30f, camera.rotationX, 4);
		Game.Do("zoom", "drag 100 0");
		Assert.Equal(40f, camera.rotationX, 4);
	}

	[Fact]
	public void PopupRisesFadesAndGoesAfterFiveSeconds ()
	{
		Map("", Play, Rural, M24);
		Game.Do("popup");
		GameObject popup = Status.scorePopUpClone;
		// The command runs two frames, each 0.02 higher and 0.005 less alpha. After 297 more, 299
		// frames give 5.98 and -0.495; the 300th, at five seconds, reaches 6 and removes it.
		Assert.Equal(0.04f, popup.transform.position.y, 4);
		Assert.Equal(0.99f, popup.renderer.material.color.a, 4);
		Assert.EndsWith("popup y 5.98 alpha -0.495", Game.Do("wait 296"));
		Assert.EndsWith("popup gone", Game.Do("wait 0"));
		Game.Do("wait 0");
		Assert.Equal(6f, popup.transform.position.y, 3);
	}

	[Fact]
	public void ClampAngleWrapsOnceThenClamps ()
	{
		foreach (dynamic mouseLock in new object[] { new MouseLockMap1(), new MouseLockMap2() })
		{
			// 370 wraps to 10 and -400 to -40; 25 clamps to 20.
			Assert.Equal(10f, mouseLock.ClampAngle(370f, -360f, 360f));
			Assert.Equal(-40f, mouseLock.ClampAngle(-400f, -360f, 360f));
			Assert.Equal(20f, mouseLock.ClampAngle(25f, -20f, 20f));
		}
	}
}
