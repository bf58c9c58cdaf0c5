/*
 * Checks the loading scene's timing and ad start-up, the camera stick's effect on the camera and
 * its pivot, the finger that follows a touch, and the viewport camera that fits its rect to two
 * anchors.
 */
using UnityEngine;
using Xunit;

/// <summary>LoadingScript and the camera and touch helpers.</summary>
public class HelperScriptTests : Play
{
	[Fact]
	public void LoadingStartsTheAdsThenOpensTheMenuAfterFourSeconds ()
	{
		// Time is frozen first, so the loading scene has to be the one that sets the time scale
		// back to 1.
		Time.timeScale = 0f;
		Do ("load 0", "run 3.9");
		Assert.Equal ((1f, 0), (Time.timeScale, Application.loadedLevel));
		// Each ad start-up line must be printed exactly once.
		foreach (var line in new[] { "ad: Unity Ads initialize", "ad: AdMob init", "ad: Heyzap start", "ad: StartApp init", "ad: AdMob banner show", "ad: AdMob interstitial show" })
			Assert.Equal (1, Count (line));
		Do ("run 0.2");
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void CameraStickYawsTheCameraRotateObjectEachFrame ()
	{
		// An axis of 1.5 held for one second yaws the pivot 90 degrees.
		Do ("load 35", "axis Camera Horizontal 1.5", "run 1");
		Assert.Equal (90f, Find ("CameraRotate").transform.rotation.yaw, 1);
	}

	[Fact]
	public void CameraStickOrbitsTheMainCameraAroundTheGorilla ()
	{
		// The camera orbits at radius 10 and height 5 around the gorilla.
		Do ("load 3", "axis Camera Horizontal 0.3", "run 1");
		Assert.True (Vector3.Distance (new Vector3 (-10, 5, 0), Find ("Main Camera").transform.position) < 0.01f);
		Do ("axis Camera Horizontal 0", "run 1", "axis Camera Horizontal -1", "run 1");
		Assert.True (Vector3.Distance (new Vector3 (0, 5, -10), Find ("Main Camera").transform.position) < 0.01f);
	}

	[Fact]
	public void FingerFollowsTheFirstTouchAndKeepsItsDepth ()
	{
		Do ("load 35", "run 0.1");
		Assert.Equal ("(0, 0, 10)", Find ("Finger").transform.position.ToString ());
		// The finger keeps the position of the last touch after the finger is lifted, and keeps
		// its depth of 10.
		Do ("touch 1280 720", "run 0.1", "touch off", "run 0.1");
		Assert.Equal ("(8.89, 5, 10)", Find ("Finger").transform.position.ToString ());
	}

	[Fact]
	public void ViewportCameraFollowsItsAnchorsOnlyWhenItHasBoth ()
	{
		Do ("load 3", "run 0.1");
		var camera = Get<Camera> ("Viewport Camera");
		Assert.Equal ("(0.275, 0.6, 0.225, 0.2)", camera.rect.ToString ());
		Assert.Equal (0.2f, camera.orthographicSize, 3);
		Find ("BottomRight").transform.position = new Vector3 (4, 2, 0);
		Do ("run 0.1");
		Assert.Equal ("(0.275, 0.2, 0.45, 0.6)", camera.rect.ToString ());
		// Once one anchor is missing, moving the other leaves the rect unchanged.
		Get<UIViewport> ("Viewport Camera").topLeft = null;
		Find ("BottomRight").transform.position = new Vector3 (0, 6, 0);
		Do ("run 0.1");
		Assert.Equal ("(0.275, 0.2, 0.45, 0.6)", camera.rect.ToString ());
	}
}
