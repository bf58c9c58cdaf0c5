/*
 * Exercises the gorilla controls in scene 3 through the Play helpers: queued host commands set
 * joystick axes, press buttons and advance time, then the tests inspect transforms, animation
 * clips, audio, printed "vibrate" lines, active leaf particles and the level score. The tests show
 * that turning, walking, the attack buttons, leaf lighting and scoring depend on how long the
 * scene has run.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class GorillaControlTests : Play
{
	[Fact]
	public void JoystickTurnsAndWalksTheGorillaThenItIdles ()
	{
		// Half a second at full horizontal turns the gorilla 50 degrees, then one second at full
		// vertical walks it along that heading.
		Do ("load 3", "axis Joystick Horizontal 1", "run 0.5", "axis Joystick Horizontal 0", "axis Joystick Vertical 1", "run 1");
		var gorilla = Find ("Gorilla").transform;
		Assert.Equal (50f, gorilla.rotation.yaw, 1);
		// Five units along a 50 degree yaw gives x = 5·sin 50° and z = 5·cos 50°.
		Assert.True (Vector3.Distance (new Vector3 (5 * (float)Math.Sin (50 * Math.PI / 180), 0, 5 * (float)Math.Cos (50 * Math.PI / 180)), gorilla.position) < 0.01f);
		Assert.Equal ("Walk", Get<Animation> ("Gorilla").clip);
		Do ("axis Joystick Vertical -1", "run 0.1");
		Assert.Equal ("Walk Back", Get<Animation> ("Gorilla").clip);
		// About a second after the stick is centred, the gorilla settles back into its idle clip.
		Do ("axis Joystick Vertical 0", "run 1.1");
		Assert.Equal ("Fight Idle", Get<Animation> ("Gorilla").clip);
		Assert.True (Get<Animation> ("Gorilla").isPlaying);
	}

	[Fact]
	public void FierceModeLightsAndScoresTheLeavesWithin20ForThreeSeconds ()
	{
		Do ("load 3", "press GorillaControl.FierceMode");
		Assert.True (Get<AudioSource> ("Ghussa").isPlaying);
		Assert.Equal ("Attack Combo In Place", Get<Animation> ("Gorilla").clip);
		// The strike lands between 1.25 and 1.35 seconds after the press, so nothing has vibrated
		// or lit yet.
		Do ("run 1.25");
		Assert.Equal ((0, 0), (Count ("vibrate"), LitLeaves ()));
		Do ("run 0.1");
		Assert.Equal ((1, 7), (Count ("vibrate"), LitLeaves ()));
		// Seven leaves lie within 20 of the gorilla; Leaves8 and Leaves9 are beyond that and stay
		// unlit.
		Assert.False (Find ("Leaves8").activeSelf || Find ("Leaves9").activeSelf);
		Assert.Equal ("7", Label ("ScoreLabel"));
		Assert.Equal ("CameraShakeAnimation", Get<Animation> ("Main Camera").clip);
		Assert.Equal ("(0, 0, 2)", Find ("FierceMark(Clone)").transform.position.ToString ());
		// At 4.25 seconds the leaves are still lit, and by 4.45 seconds, roughly three seconds
		// after the strike, they are all off.
		Do ("run 2.9");
		Assert.Equal (7, LitLeaves ());
		Do ("run 0.2");
		Assert.Equal (0, LitLeaves ());
		Do ("run 2");
		Assert.DoesNotContain (Engine.objects, o => o.name == "FierceMark(Clone)");
	}

	[Fact]
	public void AttackModeAndTheThirdButtonLightTheirOwnRadius ()
	{
		Do ("load 3", "press GorillaControl.AttackMode");
		Assert.Equal ("Attack Boxing", Get<Animation> ("Gorilla").clip);
		Do ("run 1.05");
		Assert.True (Get<AudioSource> ("Mukay").isPlaying);
		// The boxing strike lands just after one second and lights only the 2 nearby leaves.
		Assert.Equal ((1, 2), (Count ("vibrate"), LitLeaves ()));
		Do ("run 3", "press GorillaControl.GorillaThirdButton");
		Assert.Equal ("Fight Idle 01", Get<Animation> ("Gorilla").clip);
		Do ("run 1.5");
		Assert.False (Get<AudioSource> ("Cheekh").isPlaying);
		Do ("run 0.15");
		Assert.True (Get<AudioSource> ("Cheekh").isPlaying);
		Assert.Equal ((2, 4), (Count ("vibrate"), LitLeaves ()));
		// The score is 2 from boxing plus 4 from the third button.
		Assert.Equal (6, GorillaControl.levelscore);
	}

	[Fact]
	public void PressingFierceModeDuringItsWindUpKeepsTheFirstTimer ()
	{
		// The second press comes at 1 second, so one vibrate by 1.35 seconds shows the first
		// wind-up was not restarted.
		Do ("load 3", "press GorillaControl.FierceMode", "run 1", "press GorillaControl.FierceMode", "run 0.35");
		Assert.Equal (1, Count ("vibrate"));
	}

	[Fact]
	public void ALitLeafScoresOnceUntilItGoesOff ()
	{
		Do ("load 3", "press GorillaControl.AttackMode", "run 1.05", "press GorillaControl.FierceMode", "run 1.4");
		// 2 leaves within 5 by the boxing attack, then the 5 others within 20.
		Assert.Equal ((7, 7), (LitLeaves (), GorillaControl.levelscore));
	}
}
