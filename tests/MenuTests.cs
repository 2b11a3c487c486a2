/*
 * Walks the menus through Player: sound toggling, help, the stage view with its locks, the map
 * choice, and the second menu selected by Launch(true). The first test passes the same preferences
 * file to Launch twice, so the sound setting saved in the first run is read back in the second.
 * Movement is checked by comparing a screen's camera or sees lines before and after a wait.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests {

	[Fact]
	public void MainMenuSavesSoundOpensTheStoreAndTheBackKeyUnwindsToQuit () {
		string prefs = Path.GetTempFileName ();
		string menu = Player.Launch (false, prefs);
		Assert.Contains ("texture texTitle", menu);
		Assert.Contains ("button btnSoundOff", menu);
		Assert.Contains ("button btnSoundOn", Player.Type ("tap btnSoundOff"));
		Assert.Contains ("button btnSoundOn", Player.Launch (false, prefs));
		Assert.Contains ("open URL https://play.google.com/store/apps/developer?id=Example+Studio", Player.Type ("tap btnMoreGames"));
		Assert.Contains ("button btnPreLevel", Player.Type ("tap btnPlay"));
		// The newline ensures the match is btnPlay itself and not a longer name such as
		// btnPlayStage.
		Assert.Contains ("button btnPlay\n", Player.Type ("back"));
		// From the main menu, back opens the quit box. No closes it, back closes it too, and Yes
		// quits, which the test checks through Application.quit.
		Assert.Contains ("texture texQuitBox", Player.Type ("back"));
		Assert.DoesNotContain ("texQuitBox", Player.Type ("tap btnNo"));
		Player.Type ("back");
		Assert.DoesNotContain ("texQuitBox", Player.Type ("back"));
		Player.Type ("back", "tap btnYes");
		Assert.True (Application.quit);
	}

	[Fact]
	public void HelpOpensFromTheMainMenuAndClosesByBackKeyOrButton () {
		Player.Launch ();
		Assert.Contains ("texture texHelp", Player.Type ("tap btnHelp"));
		Assert.DoesNotContain ("texHelp", Player.Type ("back"));
		Player.Type ("tap btnHelp");
		Assert.DoesNotContain ("texHelp", Player.Type ("tap btnBack"));
	}

	[Fact]
	public void StageViewWrapsOverThreeStagesShowingEachAnimalAndItsLock () {
		Player.Launch ();
		string stage1 = Player.Type ("tap btnPlay");
		Assert.Contains ("text Stage 1", stage1);
		Assert.Contains ("sees Wolf (640,", stage1);
		// The camera lines differ one second apart, so the stage view's camera is moving.
		Assert.NotEqual (Player.Lines (stage1, "camera"), Player.Lines (Player.Type ("wait 1"), "camera"));
		// From stage 1, going back wraps round to stage 3, which is locked on new preferences. The
		// locked button keeps the view on stage 3, and going forward wraps to 1 and then 2.
		string stage3 = Player.Type ("tap btnPreLevel");
		Assert.Contains ("text Stage 3", stage3);
		Assert.Contains ("sees Lion", stage3);
		Assert.Contains ("button btnPlayLocked", stage3);
		Assert.Contains ("text Stage 3", Player.Type ("tap btnPlayLocked"));
		Assert.Contains ("text Stage 1", Player.Type ("tap btnNextLevel"));
		Assert.Contains ("text Stage 2", Player.Type ("tap btnNextLevel"));
	}

	[Fact]
	public void MapChoiceLoadsGrassOrSnowWithTheChosenStage () {
		Player.Launch ();
		// Setting the unlock flag directly makes stage 2 playable, so its play button leads to the
		// map choice, where next shows snow and previous shows grass.
		PlayerPrefs.SetInt ("Stage2UnlockFlag", 1);
		Assert.Contains ("text Select Level", Player.Type ("tap btnPlay", "tap btnNextLevel", "tap btnPlayStage"));
		Assert.Contains ("sees SnowTerrain", Player.Type ("tap btnNextLevel"));
		Assert.Contains ("sees GrassTerrain", Player.Type ("tap btnPreLevel"));
		string map = Player.Type ("tap btnNextLevel", "tap btnPlayStage", "wait 1");
		Assert.Contains ("scene 2 Snow", map);
		Assert.Contains ("centre BEAR1", map);
	}

	[Fact]
	public void AlternativeMenuToursTheAnimalsAndStartsTheChosenLevel () {
		Player.Launch (true);
		// The patterns allow a centre near (640,360), from 630 to 649 across and 350 to 369 down,
		// rather than exactly on it.
		Assert.Matches (@"sees MenuGoat \(6[34]\d,3[56]\d\)", Player.Type ("wait 1"));
		Assert.Matches (@"sees MenuSheep \(6[34]\d,3[56]\d\)", Player.Type ("wait 6"));
		Assert.Contains ("button btnSoundOff", Player.Type ("tap btnSoundOn"));
		Assert.Contains ("texture texHelp", Player.Type ("tap btnHelp"));
		Assert.Contains ("button btnLevel3", Player.Type ("tap btnBack", "tap btnPlay"));
		string level = Player.Type ("tap btnLevel3", "wait 1");
		Assert.Contains ("scene 1 Grass", level);
		Assert.Contains ("centre LION1", level);
	}

	[Fact]
	public void MenuAnimalsWalkTheirLoopsAndCallWhileTheCameraSpins () {
		string start = Player.Launch ();
		string walked = Player.Type ("wait 2");
		Assert.Contains ("MenuStag", walked);
		Assert.NotEqual (Player.Lines (start, "sees"), Player.Lines (walked, "sees"));
		Assert.NotEqual (Player.Lines (start, "camera"), Player.Lines (walked, "camera"));
		// Each of the two twelve-second waits contains a call from all three menu animals, so the
		// calls repeat.
		for (int call = 0; call < 2; call++) {
			string sounds = Player.Lines (Player.Type ("wait 12"), "sounds");
			Assert.Contains ("MenuGoat goat", sounds);
			Assert.Contains ("MenuSheep sheep", sounds);
			Assert.Contains ("MenuStag stag", sounds);
		}
	}
}
