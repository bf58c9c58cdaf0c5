/*
 * Flies the sleigh scene, build index 35, by setting joystick axes and checking the sleigh's
 * transform, the six stags' clips and every audio source. The expected numbers follow from
 * Scenes.Sleigh: forwardspeed 2 and rotationspeed 60 mean that one second at full stick is
 * expected to move the sleigh 2 units and turn it 60 degrees. Each test loads the scene afresh,
 * but axis values set by an earlier test stay in the static axis table.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ControllerScriptTests : Play
{
	/// <summary>
	/// Each Stag object carries both an Animation and an AudioSource, so these two helpers read
	/// different parts of the same six objects.
	/// </summary>
	static Animation[] Stags () { return Enumerable.Range (1, 6).Select (i => Get<Animation> ("Stag" + i)).ToArray (); }

	static AudioSource[] DeerSounds () { return Enumerable.Range (1, 6).Select (i => Get<AudioSource> ("Stag" + i)).ToArray (); }

	[Fact]
	public void SticksFlyTheSleighWithItsSoundsAndStags ()
	{
		// The sleigh starts unrotated at the origin, so 60 frames of forward stick are expected to
		// end at z = 2.
		Do ("load 35", "axis JoystickLeft Vertical 1", "run 1");
		Assert.Equal (2f, Find ("Sleigh").transform.position.z, 2);
		Assert.True (Get<AudioSource> ("SantaSleigh").isPlaying);
		Assert.All (Stags (), a => Assert.Equal ("walk", a.clip));
		Assert.All (DeerSounds (), s => Assert.True (s.isPlaying && s.pitch == 0.7f));
		// A stick value of 4 is stored as given, and the test expects the run clip and a pitch of
		// 1.2 at it.
		Do ("axis JoystickLeft Vertical 4", "run 0.1");
		Assert.All (Stags (), a => Assert.Equal ("run", a.clip));
		Assert.All (DeerSounds (), s => Assert.Equal (1.2f, s.pitch));
		Do ("axis JoystickLeft Vertical 0", "axis JoystickLeft Horizontal 1", "axis JoystickRight Vertical 1", "run 1");
		Assert.Equal (60f, Find ("Sleigh").transform.rotation.yaw, 1);
		Assert.Equal (1f, Find ("Sleigh").transform.position.y, 2);
		Assert.False (Get<AudioSource> ("SantaClaus").isPlaying);
		Do ("run 8");
		Assert.True (Get<AudioSource> ("SantaClaus").isPlaying);
		// OnCollisionEnter goes to every script on the sleigh, and exactly one "vibrate" line is
		// expected.
		Do ("hit Sleigh");
		Assert.Equal (1, Count ("vibrate"));
	}

	[Fact]
	public void SpeedRampsUpToFourAndDropsToBaseOnRelease ()
	{
		// Holding the stick for 15 seconds is expected to raise forwardspeed from 2 to 4, checked
		// to three decimals.
		Do ("load 35", "axis JoystickLeft Vertical 1", "run 15");
		Assert.Equal (4f, Get<ControllerScript> ("Sleigh").forwardspeed, 3);
		Do ("axis JoystickLeft Vertical 0", "run 0.1");
		Assert.Equal (2f, Get<ControllerScript> ("Sleigh").forwardspeed);
		Assert.False (Get<AudioSource> ("SantaSleigh").isPlaying);
	}

	[Fact]
	public void ClimbingInPlaceWalksAndIdleStopsTheDeerSounds ()
	{
		Do ("load 35", "axis JoystickRight Vertical 1", "run 0.5");
		Assert.All (Stags (), a => Assert.Equal ("walk", a.clip));
		Assert.All (DeerSounds (), s => Assert.True (s.isPlaying));
		Do ("axis JoystickRight Vertical 0", "run 0.1");
		Assert.All (Stags (), a => Assert.Equal ("idle2", a.clip));
		Assert.All (DeerSounds (), s => Assert.False (s.isPlaying));
	}
}
