/*
 * Tests check that saved progress reaches disk on quit and pause, that a start with a damaged save
 * falls back to first-run state, that a reloaded menu keeps the single manager, and how stars
 * unlock later levels. Each test drives the shared PersistanceManager.instance and restarts the
 * player from the same folder to read back what was written.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Saved progress (PersistanceManager): the save file, and the levels that stars unlock.
/// </summary>
public class ProgressTests : GameTest {

	[Fact]
	public void ProgressIsSavedOnQuitAndInTheBackgroundAndLoadedAtStart () {
		PersistanceManager.instance.SetStarsForLevel (RCGameLevels.Level1, 2);
		PersistanceManager.instance.IncreaseSolutionStepForLevel (RCGameLevels.Level3);
		Host.Pause (true);
		PersistanceManager.instance.SetStarsForLevel (RCGameLevels.Level2, 3);
		Host.Pause (false);
		// Stars set while paused are gone after resuming, so only the state from before the pause
		// counts.
		Assert.Equal (0, PersistanceManager.instance.StarsForLevel (RCGameLevels.Level2));

		PersistanceManager.instance.ToggleSound ();
		Host.Quit ();
		Player.Start (folder);

		PersistanceManager saved = PersistanceManager.instance;
		Assert.Equal (2, saved.StarsForLevel (RCGameLevels.Level1));
		Assert.Equal (1, saved.SolutionStepForLevel (RCGameLevels.Level3));
		// Level2 is open because Level1 has two stars, while Level3 stays locked because Level2
		// was given none.
		Assert.Equal (RCLevelStatus.RCLevelOpen, saved.StatusForLevel (RCGameLevels.Level2));
		Assert.Equal (RCLevelStatus.RCLevelLocked, saved.StatusForLevel (RCGameLevels.Level3));
		Assert.False (saved.IsSoundOn ());
	}

	[Theory]
	[InlineData (9, 100)]
	[InlineData (8, 122)]
	public void AnUnreadableSaveIsIgnoredForTheFirstRunState (byte count, int keptBytes) {
		PersistanceManager.instance.SetStarsForLevel (RCGameLevels.Level1, 3);
		PersistanceManager.instance.ToggleSound ();
		Host.Quit ();
		byte[] save = File.ReadAllBytes (saveFile);
		// Each case changes the byte at index 2 and cuts the file to a set length, and both cases
		// must load as a first run.
		save [2] = count;
		File.WriteAllBytes (saveFile, save [..keptBytes]);

		Player.Start (folder);

		// Sound is on again even though it was toggled off before quitting, so the damaged file
		// was not used.
		Assert.True (PersistanceManager.instance.IsSoundOn ());
		Assert.Equal (0, PersistanceManager.instance.StarsForLevel (RCGameLevels.Level1));
		Assert.Equal (RCLevelStatus.RCLevelOpen, PersistanceManager.instance.StatusForLevel (RCGameLevels.Level1));
		Assert.Equal (RCLevelStatus.RCLevelLocked, PersistanceManager.instance.StatusForLevel (RCGameLevels.Level2));
	}

	[Fact]
	public void TheCopyThatAReloadedMenuMakesIsDestroyedWithoutTouchingTheSave () {
		PersistanceManager kept = PersistanceManager.instance;
		kept.SetStarsForLevel (RCGameLevels.Level1, 3);
		Do ("level 1", "menu");

		Assert.Same (kept, PersistanceManager.instance);
		// No save file exists, so reloading the menu did not write one.
		Assert.False (File.Exists (saveFile));
		Assert.Equal (3, kept.StarsForLevel (RCGameLevels.Level1));
	}

	[Fact]
	public void LevelsTwoAndThreeOpenOnThePreviousLevelsStarsAndTheRestOnEveryEarlierLevels () {
		PersistanceManager progress = PersistanceManager.instance;
		progress.SetStarsForLevel (RCGameLevels.Level2, 1);
		// Level3 opens on Level2's stars alone, even while Level2 itself is locked because Level1
		// has none.
		Assert.Equal (RCLevelStatus.RCLevelOpen, progress.StatusForLevel (RCGameLevels.Level3));
		Assert.Equal (RCLevelStatus.RCLevelLocked, progress.StatusForLevel (RCGameLevels.Level2));

		progress.SetStarsForLevel (RCGameLevels.Level1, 2);
		progress.SetStarsForLevel (RCGameLevels.Level2, 2);
		progress.SetStarsForLevel (RCGameLevels.Level1, 1);
		Assert.Equal (RCLevelStatus.RCLevelLocked, progress.StatusForLevel (RCGameLevels.Level4));
		progress.SetStarsForLevel (RCGameLevels.Level3, 2);
		Assert.Equal (RCLevelStatus.RCLevelOpen, progress.StatusForLevel (RCGameLevels.Level4));
		Assert.Equal (RCLevelStatus.RCLevelLocked, progress.StatusForLevel (RCGameLevels.Level5));

		// The casts 0 to 5 cover the six levels before Level7, which the Level7 assertion needs,
		// and Level8 stays locked because Level7 has no stars.
		for (int i = 0; i < 6; i++) {
			progress.SetStarsForLevel ((RCGameLevels)i, 3);
		}
		Assert.Equal (RCLevelStatus.RCLevelOpen, progress.StatusForLevel (RCGameLevels.Level7));
		Assert.Equal (RCLevelStatus.RCLevelLocked, progress.StatusForLevel (RCGameLevels.Level8));
	}
}
