/// The player's save data where it needs only the save data and its manager.

using System.IO;
using Xunit;
using static cSaveDataComponent_Player;

public class SaveDataPlayerTests : MasterObjectTest
{
	[Fact]
	public void OnlyAMultipliedScoreAboveTheBestIsTheNewBest()
	{
		cSaveDataPlayer saveData = StartScene();

		Assert.True(GetInstance().TrySetBestScore(1000, 1.5f));
		Assert.False(GetInstance().TrySetBestScore(1200, 1f));
		// 1000 × 1.5 = 1500 becomes the best; 1200 × 1 = 1200 does not beat it, so the second call
		// returns false and the best stays 1500.
		Assert.Equal(1500, GetInstance().GetBestScore());
		// The pending score is expected to be 1200, the second call's unmultiplied score, even
		// though that call set no new best.
		Assert.Equal(1200, saveData.ConsumeLlamaPodPendingScore());
	}

	[Fact]
	public void DeferredCoinsAreLeftOutOfTheShownTotalUntilUndeferred()
	{
		StartScene();
		cSaveDataComponent_Player player = GetInstance();

		player.AddCurrency(500);
		player.AddCurrency(100, true);
		// The 100 added as deferred shows only when GetCurrency is asked to count deferred coins:
		// 500 without it, 600 with it.
		Assert.Equal(500, player.GetCurrency());
		Assert.Equal(600, player.GetCurrency(true));

		player.AddDeferredCurrency(30);
		Assert.Equal(530, player.GetCurrency());
		// Only 70 deferred coins remain, so undeferring 100 is expected to stop at 600, the total
		// with every deferred coin counted.
		player.AddDeferredCurrency(100);
		Assert.Equal(600, player.GetCurrency());

		player.SetDeferredCurrency(50);
		Assert.Equal(550, player.GetCurrency());
	}

	[Fact]
	public void CommittingARunAddsItsTruncatedStatsAndKeepsItAsThePreviousRun()
	{
		cSaveDataPlayer saveData = StartScene();
		saveData.SetRunStat(eStats.PLAYER_DISTANCE, 2.7f);
		saveData.IncreaseRunStat(eStats.PLAYER_DISTANCE, 1);
		// 2.7 plus 1 makes 3.7, which reads back as the int 3.
		Assert.Equal(3, saveData.GetStatAsInt(eStats.PLAYER_DISTANCE, eStatType.RUN_STAT));

		saveData.CommitRunStatsToSaveData();
		saveData.SetRunStat(eStats.PLAYER_DISTANCE, 1.6f);

		// The save stat gets the truncated 3 and the previous-run stat keeps the full 3.7; the 1.6
		// set after the commit adds to the saved 3 for a combined int of 4.
		Assert.Equal(3f, saveData.GetStatAsFloat(eStats.PLAYER_DISTANCE, eStatType.SAVE_STAT));
		Assert.Equal(3.7f, saveData.GetStatAsFloat(eStats.PLAYER_DISTANCE, eStatType.PREVIOUS_RUN_STAT), 3);
		Assert.Equal(4, saveData.GetStatAsIntCombined(eStats.PLAYER_DISTANCE));
		Assert.Equal(1, saveData.GetNumberOfCompletedRuns());
		Assert.True(File.Exists(SaveFile));
	}

	[Fact]
	public void AnOutOfRangeStatLogsAnErrorAndGivesZero()
	{
		cSaveDataPlayer saveData = StartScene();

		string log = Logged(() =>
		{
			// STAT_COUNT lies outside the stats' range, so both the increase and the read are
			// expected to log the error, and the read is expected to give 0.
			saveData.IncreaseRunStat(eStats.STAT_COUNT, 5);
			Assert.Equal(0, saveData.GetStatAsFloat(eStats.STAT_COUNT, eStatType.RUN_STAT));
		});

		Assert.Contains("Trying to access an out of bounds stat", log);
	}

	[Fact]
	public void AnUnlockedCharacterIsNewUntilItIsSeen()
	{
		cSaveDataPlayer saveData = StartScene();
		Assert.False(saveData.HasAnyCharacterBeenUnlockedAndNotSeen());

		saveData.SetCharacterUnlocked(5);
		Assert.True(saveData.IsCharacterUnlocked(5));
		Assert.True(saveData.HasCharacterBeenUnlockedAndNotSeen(5));
		Assert.True(saveData.HasAnyCharacterBeenUnlockedAndNotSeen());
		// The count of 2 is character 0, unlocked from the first start, plus character 5.
		Assert.Equal(2, saveData.GetUnlockedCharacterCount());

		saveData.SetCharacterUnlockedAndSeen(5);
		Assert.True(saveData.IsCharacterUnlocked(5));
		Assert.False(saveData.HasCharacterBeenUnlockedAndNotSeen(5));
		Assert.False(saveData.HasAnyCharacterBeenUnlockedAndNotSeen());

		Assert.False(saveData.IsCharacterUnlocked(6));
		// Locked, negative and out-of-range indices are expected to read as false rather than
		// throw.
		Assert.False(saveData.IsCharacterUnlocked(-1));
		Assert.False(saveData.HasCharacterBeenUnlockedAndNotSeen(150));

		saveData.SetAllCharactersUnlockedAndSeen();
		// Unlocking all is expected to give 150, so 150 at the earlier check lies one past the
		// last character.
		Assert.Equal(150, saveData.GetUnlockedCharacterCount());
	}

	[Fact]
	public void FreeWeaponsNeverGoBelowZeroAndUsesCountTowardsAllWeapons()
	{
		cSaveDataPlayer saveData = StartScene();

		saveData.AddFreeWeapon(1, 2);
		saveData.AddFreeWeapon(1, -5);
		Assert.Equal(0, saveData.GetFreeWeapons(1));
		saveData.AddFreeWeapon(1);
		Assert.True(saveData.TakeFreeWeapon(1));
		Assert.False(saveData.TakeFreeWeapon(1));

		for(int i = 0; i < 6; ++i)
		{
			saveData.WeaponUsed(i);
		}
		saveData.WeaponUsed(0);

		Assert.Equal(2, saveData.GetWeaponUsedCount(0));
		// Weapon 0 is used twice and so counts 2, while the percentage is expected to be 0.4 for
		// six different weapons used.
		Assert.Equal(0.4f, saveData.UsedAllWeaponsPercentage(), 3);
	}

	[Fact]
	public void SettingsAndTutorialsAreSavedAsTheyAreSet()
	{
		cSaveDataPlayer saveData = StartScene();
		saveData.SetPlayerSetting(ePlayerSettings.PLAYER_HAS_DISABLED_MUSIC, true);
		saveData.SetHasCompletedTutorial(2);

		// Starting a new scene reloads from the file with no SaveGame called, so the setting and
		// the tutorial must be written as they are set; unset entries read false.
		saveData = StartScene();

		Assert.True(saveData.GetPlayerSetting(ePlayerSettings.PLAYER_HAS_DISABLED_MUSIC));
		Assert.False(saveData.GetPlayerSetting(ePlayerSettings.PLAYER_HAS_DISABLED_SFX));
		Assert.True(saveData.GetHasCompletedTutorial(2));
		Assert.False(saveData.GetHasCompletedTutorial(10));
	}

	[Fact]
	public void AFreeGiftIsStampedNow()
	{
		cSaveDataPlayer saveData = StartScene();
		saveData.GetLastFreeGiftData(out int lastGivenTime, out int timeSinceLastGift, out int lastGivenIndex);
		Assert.Equal(-1, lastGivenIndex);

		saveData.SetLastFreeGiftData(3);
		saveData.GetLastFreeGiftData(out lastGivenTime, out timeSinceLastGift, out lastGivenIndex);

		Assert.Equal(3, lastGivenIndex);
		// The stamp is taken at the call, so the time since the gift is near 0, with up to 2
		// allowed for a slow run.
		Assert.InRange(timeSinceLastGift, 0, 2);
		Assert.True(File.Exists(SaveFile));
	}
}
