/*
 * Plays whole stages through Player, which types commands such as tap, wait, drag and back into
 * the program and returns what it printed meanwhile. The tests then search that text for camera,
 * label, button, sees and centre lines. Each test starts with Player.Launch on a new preferences
 * file, so unlocks and sound settings do not carry between tests. Time moves only through wait
 * commands, so the sum of the waits sets when each asserted event must already have happened.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class GameplayTests {

	[Fact]
	public void AStageStartsWithAFlyoverThenTheHelicopterFliesToItsSpotAndTheGunReturns () {
		Player.Launch ();
		// The output of PlayStage is joined with one more second of play so that the flyover's
		// opening lines are both captured.
		string flyover = Player.PlayStage (1) + Player.Type ("wait 1");
		Assert.Contains ("camera FlyoverCamera", flyover);
		Assert.Contains ("centre STANDARD_WOLF1", flyover);
		Assert.DoesNotContain ("label", flyover);
		// By 3.5 seconds the helicopter camera and the wave label are up, but the shoot button
		// does not appear until somewhere before 6.5 seconds.
		string back = Player.Type ("wait 2.5");
		Assert.Contains ("camera HeliCamera", back);
		Assert.Contains ("label Wave 1", back);
		Assert.Contains ("sees Goat", back);
		Assert.DoesNotContain ("btnShoot", back);
		string ready = Player.Type ("wait 3");
		Assert.Contains ("button btnShoot", ready);
		Assert.Contains ("button btnZoom", ready);
	}

	[Fact]
	public void AShotKillsThePredatorUnderTheSightsAndMissesOtherwise () {
		Player.Launch ();
		Player.PlayStage (1);
		// A drag of 600 down points the sights at empty ground, so the shot hits nothing; the drag
		// back restores the aim before Shoot starts searching.
		Player.Type ("wait 6", "drag 0 600");
		string missed = Player.Type ("tap btnShoot");
		Player.Type ("drag 0 -600");
		Assert.Contains ("centre nothing", missed);
		Assert.Contains ("label Killed: 0/1", missed);
		string shot = Player.Shoot ("STANDARD_WOLF1");
		Assert.Contains ("STANDARD_WOLF1 die", shot);
		Assert.Contains ("label Wave1 Cleared", shot);
		// Successive zoom taps toggle the field of view between 20 and 60.
		Assert.Contains ("fov 20", Player.Type ("tap btnZoom"));
		Assert.Contains ("fov 60", Player.Type ("tap btnZoom"));
	}

	[Fact]
	public void ClearingFourWavesCompletesTheLevelAndUnlocksTheNext () {
		Player.Launch ();
		Player.PlayStage (1);
		Assert.Contains ("label Wave1 Cleared", Player.Shoot ("STANDARD_WOLF1"));
		// About five seconds after a wave is cleared, a new flyover starts; wave 2 has two wolves,
		// so one kill reads 1/2.
		string wave2 = Player.Type ("wait 5.1");
		Assert.Contains ("camera FlyoverCamera", wave2);
		Assert.Contains ("centre STANDARD_WOLF2", wave2);
		Assert.Contains ("label Killed: 1/2", Player.Shoot ("STANDARD_WOLF1"));
		Player.Shoot ("STANDARD_WOLF2");
		Player.Type ("wait 5.1");
		Player.Shoot ("STANDARD_WOLF1");
		Player.Shoot ("STANDARD_WOLF2");
		Player.Type ("wait 5.1");
		// The fourth wave has four wolves, so four cleared waves hold 1, 2, 2 and 4 wolves.
		for (int i = 1; i <= 4; i++)
			Player.Shoot ("STANDARD_WOLF" + i);
		string complete = Player.Type ("wait 5.1");
		Assert.Contains ("texture texLevelCompleteBox", complete);
		Assert.Contains ("camera FlyoverCamera", Player.Type ("tap btnRetry", "wait 0.1"));
		Assert.Contains ("scene 0 Menu", Player.Type ("wait 30", "tap btnMenu"));
		// PlayStage(1) set no unlock flags, so btnPlayStage on stage 2 shows that completing stage
		// 1 unlocked it.
		Assert.Contains ("button btnPlayStage", Player.Type ("tap btnPlay", "tap btnNextLevel"));
	}

	[Fact]
	public void PredatorsWalkRoarRunAndAttackThePreyByItsTag () {
		Player.Launch ();
		Player.PlayStage (2);
		// The flyover centres the bear at (640,360). It roars by 2.5 seconds, runs by 10.5 and has
		// killed the stag by 18.5.
		Assert.Contains ("sees BEAR1 (640,360) walk", Player.Type ("wait 1"));
		Assert.Contains ("BEAR1 roar", Player.Type ("wait 1.5"));
		Assert.Matches ("sees BEAR1 .* run", Player.Type ("wait 8"));
		string attacked = Player.Type ("wait 8");
		Assert.Contains ("BEAR1 attack", attacked);
		Assert.Contains ("sees Stag (640,360) die", attacked);
	}

	[Fact]
	public void APreyWalksThenRunsAndOnceKilledTheDeadCameraShowsItAndGameOverFollows () {
		Player.Launch ();
		Player.PlayStage (3);
		// With no shots fired, the sheep is killed by 21 seconds, and the game then switches to
		// the dead camera and the game over box and asks for an interstitial ad.
		Assert.Matches ("sees Sheep .* walk", Player.Type ("wait 4"));
		Assert.Matches ("sees Sheep .* run", Player.Type ("wait 9"));
		string over = Player.Type ("wait 8");
		Assert.Contains ("camera DeadCamera", over);
		Assert.Contains ("sees Sheep (640,360) die", over);
		Assert.Contains ("texture texGameOverBox", over);
		Assert.Contains ("ad: Heyzap interstitial asked for", over);
		Assert.Contains ("camera FlyoverCamera", Player.Type ("tap btnRetry", "wait 0.1"));
		Player.Type ("wait 20");
		Assert.Contains ("scene 0 Menu", Player.Type ("tap btnMenu"));
	}

	[Fact]
	public void PauseStopsEverythingAndOffersResumeSoundRetryAndMenu () {
		Player.Launch ();
		Player.PlayStage (1);
		Player.Type ("wait 4");
		string paused = Player.Type ("tap btnPause");
		Assert.Contains ("texture texPausedBox", paused);
		Assert.Contains ("ad: Chartboost interstitial asked for", paused);
		// Two seconds of waiting while paused leave every sees line unchanged, but after Resume
		// the lines change.
		Assert.Equal (Player.Lines (paused, "sees"), Player.Lines (Player.Type ("wait 2"), "sees"));
		Assert.Contains ("button btnSoundOn", Player.Type ("tap btnSoundOff"));
		Assert.Equal (1, PlayerPrefs.GetInt ("AppVolume"));
		string resumed = Player.Type ("tap btnResume", "wait 1");
		Assert.DoesNotContain ("texPausedBox", resumed);
		Assert.NotEqual (Player.Lines (paused, "sees"), Player.Lines (resumed, "sees"));
		// The back key toggles the pause box, and the third press opens it again so that Retry can
		// be tapped.
		Assert.Contains ("texture texPausedBox", Player.Type ("back"));
		Assert.DoesNotContain ("texPausedBox", Player.Type ("back"));
		Assert.Contains ("camera FlyoverCamera", Player.Type ("back", "tap btnRetry", "wait 0.1"));
		Assert.Contains ("scene 0 Menu", Player.Type ("wait 4", "back", "tap btnMenu"));
	}

	[Fact]
	public void TheWildGoatWalksToItsSpotRunsLaterIdlesThereAndDiesWhenHit () {
		Player.Launch ();
		Player.PlayStage (1);
		Assert.Matches ("sees MountainGoat .* walk", Player.Type ("wait 4"));
		Assert.Matches ("sees MountainGoat .* run", Player.Type ("wait 5"));
		Player.Shoot ("STANDARD_WOLF1");
		Assert.Matches ("sees MountainGoat .* idle", Player.Type ("wait 4"));
		Assert.Matches ("sees MountainGoat .* die", Player.Shoot ("MountainGoat"));
	}

	[Fact]
	public void ImageEffectsPassEachFrameThroughTheirMaterials () {
		Player.Launch ();
		string flyover = Player.PlayStage (1) + Player.Type ("wait 1");
		// Each image effect is listed after the view, in the order it is applied, with its
		// material's properties in braces.
		Assert.Contains ("camera FlyoverCamera at (0.0, 20.0, 0.0) facing 20 fov 60, through Twirl {_Angle=50, _CenterRadius=(0.5, 0.5, 0.3, 0.3)}", flyover);
		string dead = Player.Type ("wait 20");
		// The brackets are escaped because Assert.Matches reads the expected text as a regular
		// expression.
		Assert.Matches ("camera DeadCamera .*, through Sepia Tone, through Vortex {_Angle=50, _CenterRadius=\\(0.5, 0.5, 0.4, 0.4\\)}", dead);
	}
}
