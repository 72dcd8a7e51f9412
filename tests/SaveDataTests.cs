/// The save data manager at work: start, save and load, delete, and a new game.

using System.IO;
using System.Reflection;
using ElneRex.SaveData;
using UnityEngine;
using Xunit;
using static cSaveDataComponent_Player;

public class SaveDataTests : MasterObjectTest
{
	[Fact]
	public void FirstStartGivesDefaultsAndASecondMasterObjectDestroysItself()
	{
		// The test's own empty folder holds no save, so the first start gets the defaults, with
		// only character 0 and environment 0 unlocked.
		cSaveDataPlayer saveData = StartScene();
		cSaveDataComponent_Player first = GetInstance();

		Assert.True(saveData.IsCharacterUnlocked(0));
		Assert.False(saveData.IsCharacterUnlocked(1));
		Assert.True(saveData.GetEnvironmentUnlocked(0));
		Assert.False(saveData.GetEnvironmentUnlocked(1));
		Assert.Equal(0, saveData.GetBestScore());
		Assert.Equal(0, first.GetCurrency(true));

		GameObject second = Program.BuildMasterObject();

		// The second master object is expected to come back destroyed, so == null holds through
		// Object's overloaded equality while the first object's singletons stay.
		Assert.True(second == null);
		Assert.Same(first, GetInstance());
		Assert.Same(m_Master.GetComponent<cSaveDataManager>(), cSaveDataManager.GetInstance());
	}

	[Fact]
	public void SavedDataComesBackAtTheNextStartWithoutRunStats()
	{
		cSaveDataPlayer saveData = StartScene();
		saveData.AddCurrency(250);
		saveData.SetNewBestScore(700, 1f);
		saveData.SetLostGachaCount(3);
		saveData.SetRunStat(eStats.PLAYER_DISTANCE, 12);
		saveData.CommitRunStatsToSaveData();
		// The 12 is committed to the save stat, while the later 5 stays a run stat that the reload
		// is expected to drop to 0, along with the previous-run stat.
		saveData.SetRunStat(eStats.PLAYER_DISTANCE, 5);
		saveData.SetCharacterUnlocked(4);
		saveData.SetPlayerSetting(ePlayerSettings.PLAYER_HAS_DISABLED_SFX, true);

		saveData = StartScene();

		Assert.Equal(250, saveData.GetCurrency());
		Assert.Equal(700, saveData.GetBestScore());
		Assert.Equal(3, saveData.GetLostGachaCount());
		Assert.Equal(12, saveData.GetStatAsInt(eStats.PLAYER_DISTANCE, eStatType.SAVE_STAT));
		Assert.Equal(1, saveData.GetNumberOfCompletedRuns());
		Assert.True(saveData.IsCharacterUnlocked(4));
		Assert.True(saveData.GetPlayerSetting(ePlayerSettings.PLAYER_HAS_DISABLED_SFX));
		Assert.Equal(0, saveData.GetStatAsInt(eStats.PLAYER_DISTANCE, eStatType.RUN_STAT));
		Assert.Equal(0, saveData.GetStatAsInt(eStats.PLAYER_DISTANCE, eStatType.PREVIOUS_RUN_STAT));
	}

	[Fact]
	public void ASaveWithANullArrayLoadsWithThatArrayRebuilt()
	{
		cSaveDataPlayer saveData = StartScene();
		// Reflection sets the private array to null before saving, and the test expects a weapon
		// used after the reload to count 1.
		typeof(cSaveDataPlayer).GetField("m_WeaponsUsed", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(saveData, null);
		cSaveDataManager.GetInstance().SaveGame();

		saveData = StartScene();
		saveData.WeaponUsed(3);

		Assert.Equal(1, saveData.GetWeaponUsedCount(3));
	}

	[Fact]
	public void DeletingTheSaveReturnsTheDefaultsAndRemovesTheFile()
	{
		cSaveDataPlayer saveData = StartScene();
		saveData.SetCharacterUnlocked(2);
		Assert.True(File.Exists(SaveFile));

		// Deleting is expected to reset the save data the test still holds as well as remove the
		// file, so the earlier reference reads character 2 as locked.
		cSaveDataManager.GetInstance().DeleteSaveGame();

		Assert.False(saveData.IsCharacterUnlocked(2));
		Assert.False(File.Exists(SaveFile));
	}

	[Fact]
	public void AcceptingTheFacebookConflictStartsANewGame()
	{
		cSaveDataPlayer saveData = StartScene();
		saveData.SetNewBestScore(300, 1f);
		saveData.SetCharacterUnlocked(7);

		// Accepting the conflict is expected to reset the held save data to a new game's defaults.
		GetInstance().OnAcceptFBConflict();

		Assert.Equal(0, saveData.GetBestScore());
		Assert.False(saveData.IsCharacterUnlocked(7));
	}
}
