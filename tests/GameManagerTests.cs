/// The player's save data where it goes through the game managers.

using Xunit;
using static cSaveDataComponent_Player;

public class GameManagerTests : MasterObjectTest
{
	[Fact]
	public void SpendingCoinsCountsThemAndFlagsTheAchievementOnce()
	{
		// The target of 80 is set in the inspector hook, which StartScene runs before sending
		// Start, so cAchievementManager.Start already compares the save against 80.
		cSaveDataPlayer saveData = StartScene(master => master.GetComponent<cAchievementManager>().m_nCoinsSpentTarget = 80);

		saveData.AddCurrency(30);
		// Spending 50 with only 30 held is expected to leave the currency at 0 while the full 50
		// counts as spent, still under the target of 80.
		saveData.AddCurrency(-50);
		Assert.Equal(0, saveData.GetCurrency());
		Assert.Equal(50, saveData.GetStatAsInt(eStats.COINS_SPENT, eStatType.SAVE_STAT));
		Assert.False(saveData.GetPlayerSetting(ePlayerSettings.PLAYER_HAS_NEW_ACHIEVEMENT_TO_SEE));

		saveData.AddCurrency(-30);
		Assert.True(saveData.GetPlayerSetting(ePlayerSettings.PLAYER_HAS_NEW_ACHIEVEMENT_TO_SEE));

		saveData.SetPlayerSetting(ePlayerSettings.PLAYER_HAS_NEW_ACHIEVEMENT_TO_SEE, false);
		saveData.AddCurrency(-10);
		// The restart makes cAchievementManager.Start recompute its achieved flag from the loaded
		// save, and the cleared flag is expected to stay off after more spending.
		saveData = StartScene(master => master.GetComponent<cAchievementManager>().m_nCoinsSpentTarget = 80);
		saveData.AddCurrency(-10);
		Assert.False(saveData.GetPlayerSetting(ePlayerSettings.PLAYER_HAS_NEW_ACHIEVEMENT_TO_SEE));
	}

	[Fact]
	public void KillsCountOverTheScenesCharactersButTheLast()
	{
		cSaveDataPlayer saveData = StartScene();

		saveData.KilledACharacter(0);
		saveData.KilledACharacter(0);
		saveData.KilledACharacter(2);
		saveData.KilledACharacter(3);

		Assert.Equal(2, saveData.GetKilledCharacterAmount(0));
		Assert.Equal(4, saveData.GetTotaLlamaDeaths());
		// The kills land on characters 0, 2 and 3 of the four that BuildMasterObject lists; 2/3
		// matches two of the first three killed, the last being left out.
		Assert.Equal(2f / 3f, saveData.GetPercentageAllCharactersKilled(), 5);
	}

	[Fact]
	public void UnlockingAnEnvironmentKeepsTheOpenListInStep()
	{
		cSaveDataPlayer saveData = StartScene();
		// StartScene destroyed any earlier master, and a destroyed object equals null, so the new
		// master's Awake took over this singleton.
		cEnvironmentManager environmentManager = cMasterManager.GetInstance().m_EnvironmentManager;

		saveData.SetEnvironmentUnlocked(3);
		Assert.True(saveData.GetEnvironmentUnlocked(3));
		Assert.Contains((cEnvironmentManager.eEnvironmentType)3, environmentManager.m_AvailableEnvironments);

		saveData.SetEnvironmentUnlocked(3, false);
		Assert.DoesNotContain((cEnvironmentManager.eEnvironmentType)3, environmentManager.m_AvailableEnvironments);
	}

	[Fact]
	public void AccumulatedScoreCountsOnlyOnceTheBasicsTutorialIsDone()
	{
		cSaveDataPlayer saveData = StartScene(master => master.GetComponent<cScoringManager>().m_fScoreMultiplier = 2);
		saveData.SetNewBestScore(100, 1.5f);

		saveData.UpdateAccumulatedScore();
		Assert.Equal(0, saveData.GetAccumulatedScore());

		saveData.SetHasCompletedTutorial((int)cTutorialManager.eTutorialIndex.TUTORIAL_GAMEPLAY_BASICS);
		saveData.UpdateAccumulatedScore();
		// After the tutorial, 100 times the scoring manager's multiplier of 2 gives 200; the 1.5
		// given to SetNewBestScore is not expected to count here.
		Assert.Equal(200, saveData.GetAccumulatedScore());

		Assert.Equal(100, saveData.ConsumeLlamaPodPendingScore());
		Assert.Equal(0, saveData.ConsumeLlamaPodPendingScore());
		Assert.Equal(100, saveData.GetLlamaPodProgress());
		saveData.ResetLlamaPodProgress();
		Assert.Equal(0, saveData.GetLlamaPodProgress());
	}
}
