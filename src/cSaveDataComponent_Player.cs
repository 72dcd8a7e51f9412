/// Attach this component to the master object in your first scene.
/// This is the main interface for all player save data.

using System;
using System.Collections.Generic;
using ElneRex.RemoteData;
using ElneRex.SaveData;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Unity adds a cSaveDataManager to this object if one is missing.
/// </summary>
[RequireComponent(typeof(cSaveDataManager))]
public class cSaveDataComponent_Player : cSaveDataComponent
{
#region Public methods
	/// <summary>
	/// Singleton accessor.
	/// </summary>
	/// <returns>The instance.</returns>
	public static cSaveDataComponent_Player GetInstance()
	{
		return m_sInstance;
	}

	/// <summary>
	/// Gets the save data instance.
	/// </summary>
	/// <returns>The save data.</returns>
	public cSaveDataPlayer GetSaveData()
	{
		return (cSaveDataPlayer)m_SaveData;
	}
#endregion

#region Data Store Methods
	/// <summary>
	/// Any actions to perform BEFORE data is saved.
	/// </summary>
	override protected void BeforeSave()
	{
	}

	/// <summary>
	/// Any actions to perform AFTER data is saved.
	/// </summary>
	override protected void AfterSave()
	{
	}

	/// <summary>
	/// Any actions to perform AFTER data is loaded.
	/// </summary>
	override protected void AfterLoad()
	{
		if(GetSaveData().GetPlayerSetting(ePlayerSettings.PLAYER_HAS_DISABLED_ADVERTS))
		{
			//We have disabled ads
		}

		// Loaded data can lack newer arrays. Those arrays come back null and are rebuilt here
		// before anything indexes them.
		GetSaveData().FixSaveData();
		// Run and previous stats are both cleared, so nothing from before the load counts as the
		// current or last run.
		GetSaveData().ResetRunStats(true);
	}

	/// <summary>
	/// Any actions to perform BEFORE data is deleted.
	/// </summary>
	override protected void BeforeDelete()
	{
		// The in-memory copy returns to defaults, so values from the deleted save do not linger.
		ResetData();
	}

	/// <summary>
	/// Links the remote data set by name and registers for its processed callback.
	/// </summary>
	override protected void LinkRemoteData()
	{
		// An empty name skips the lookup. The callback is registered only when a data set with
		// that name was found.
		if ( m_RemoteDataName.Length > 0 && cRemoteDataManager.GetInstance() )
		{
			m_RemoteData = cRemoteDataManager.GetInstance().GetRemoteDataSetWithName( m_RemoteDataName );
		}

		if(m_RemoteData != null)
		{
			Debug.Log("Registering for remote data callback");
			cRemoteDataManager.RegisterComponent(onRemoteDataProcessed, m_RemoteDataName);
		}
	}

	/// <summary>
	/// Overridden starting point for converting save object data into the save component data.
	/// </summary>
	public override void ObjectToSaveData(System.Object obj)
	{
		// The cast throws InvalidCastException if the loaded object is not a cSaveDataPlayer.
		m_SaveData = (cSaveDataPlayer)obj;
	}

	/// <summary>
	/// Overridden method for DB syncing of the save data content on upload.
	/// </summary>
	/// <param name="dict">Dict</param>
	override protected void ProcessDBSyncForUpload(Dictionary<string,object> dict)
	{
	}
	
	/// <summary>
	/// Overide method for processing the response of the DB sync down task.
	/// </summary>
	/// <param name="dict">Dict.</param>
	override protected void ProcessDBSyncForDownload( Dictionary<string,object> dict )
	{
	}

	/// <summary>
	/// Called when the user accepts the conflict and starts a new game.
	/// </summary>
	public void OnAcceptFBConflict()
	{
		//User chose to start a new game.
		GetSaveData().ResetToDefault();
	}
	
	public void OnDownloadFBDataAfterNewDataConflict()
	{
	}

	/// <summary>
	/// This is a called as a callback when the remote data manager has downloaded and processed remote data files. This can happen maybe once a day, and the very first time the game is ever run by the player
	/// </summary>
	public void onRemoteDataProcessed(cRemoteData remoteData, string crcName)
	{
		Debug.Log("Received callback as remote data has been processed. You could now read in more values...");
		
		if(string.Compare(crcName, m_RemoteDataName) == 0)
		{
			//Load in your new data the next time the player plays the game.
		}
	}

#endregion

#region Helper methods

	/// <summary>
	/// This is one of the core methods of gamification - check and set the player high score.
	/// Usually the player high score also feeds the leaderboards so players are competing against themselves and their friends.
	/// </summary>
	public int GetBestScore()
	{
		return GetSaveData().GetBestScore();
	}
	
	public bool TrySetBestScore( int newScore, float scoreMultiplier)
	{
		return GetSaveData().SetNewBestScore( newScore, scoreMultiplier );
	}

	public int GetCurrency(bool includeDeferred = false)
	{
		// By default, coins whose display is deferred are left out, so the shown total catches up
		// later. For example, 500 stored with 100 deferred shows 400.
		return includeDeferred ? GetSaveData().GetCurrency() : GetSaveData().GetCurrency() - m_nDeferredCoins;
	}

	public void AddCurrency(int Currency, bool deferVisual = false)
	{
		GetSaveData().AddCurrency(Currency);

		if(deferVisual)
		{
			// This adds to any earlier deferred amount. The coins themselves are already in the
			// save data.
			m_nDeferredCoins += Currency;
		}
	}

	public void SetDeferredCurrency(int Currency)
	{
		m_nDeferredCoins = Currency;
	}

	public void AddDeferredCurrency(int Currency)
	{
		// If we're looking at the coins collected, we must undefer them
		if (Currency > 0)
		{
			// Undeferring lowers the deferred count and never goes below zero. 100 deferred and 30
			// shown leaves 70; 30 deferred and 100 shown leaves 0.
			m_nDeferredCoins = m_nDeferredCoins > Currency ? m_nDeferredCoins - Currency : 0;
		}
		else
		{
			m_nDeferredCoins = m_nDeferredCoins < Currency ? m_nDeferredCoins - Currency : 0;
		}
	}
#endregion

#region Private methods
	/// <summary>
	/// Resets the data.
	/// </summary>
	private void ResetData()
	{
		GetSaveData().ResetToDefault();
	}
#endregion

#region Private members
	[Tooltip("Remote data is for downloadable XML which can be used to tweak settings.")]
	public string m_RemoteDataName	= string.Empty;
	
	private cRemoteData 			m_RemoteData;
	private int 					m_nDeferredCoins;

#endregion

#region Singleton
	private static cSaveDataComponent_Player m_sInstance = null;
#endregion

#region MonoBehaviour overrides
	/// <summary>
	/// Do maintenance on a new component.
	///
	/// You can check a few things in Awake():
	/// 1. singleton - is there anyone else running? If so, autodestroy this component.
	/// </summary>
	void Awake()
	{
		if( m_sInstance == null)
		{
			m_sInstance	= this;
			// The default data is created here and replaced by ObjectToSaveData when a save is
			// loaded.
			m_SaveData	= new cSaveDataPlayer();
		}
		else
		{
			// The whole duplicate game object is destroyed, including any other components on it,
			// so only the first instance survives.
			DestroyImmediate(gameObject);
		}
	}

	/// <summary>
	/// Startup code.
	/// </summary>
	void Start()
	{
	}

#endregion

	[Serializable]
	public class cSaveDataPlayer : ElneRex.SaveData.cSaveDataComponent.cSaveData
	{
		/// <summary>
		/// These set the array sizes with room to spare; eStats uses 26 of the 50 stat slots.
		/// Loaded arrays keep whatever length they were saved with.
		/// </summary>
		private const int m_NumPlayerSettings	= 50;
		private const int m_NumStats			= 50;
		
		private const int m_NumTutorials		= 10;
		
		private const int m_NumCharacters		= 150;
		
		private const int m_NumWeapons		 	= 50;

		private const int m_NumHighScores		= 10;

		private const int m_NumEnvironments		= 50;
		#region Private Properties
		[SerializeField]
		private int m_NumberOfRunsCompleted;
		
		[SerializeField]
		private int m_nBestScore;

		[SerializeField]
		private long m_nAccumulatedScore;

		[SerializeField]
		private int m_Currency;

		[SerializeField]
		private int m_CurrentCharacter;

		[SerializeField]
		private int m_nLlamaPodPendingScore;

		[SerializeField]
		private int m_nLlamaPodProgress;
		
		[SerializeField]
		private bool[] m_PlayerSettings 		= new bool[m_NumPlayerSettings];

		[SerializeField]
		private bool[] m_TutorialState			= new bool[m_NumTutorials];
		
		[SerializeField]
		private float[] m_SaveStats 			= new float[m_NumStats];
		/// <summary>
		/// The run and previous stats carry no SerializeField. ResetRunStats after loading sets
		/// them to zero either way.
		/// </summary>
		private float[] m_RunStats				= new float[m_NumStats];
		private float[] m_PreviousStats			= new float[m_NumStats];

		[SerializeField]
		private int[] m_nHighScores				= new int[m_NumHighScores];

		[SerializeField]
		private int m_LastFreeGiftGiven			= -1;

		[SerializeField]
		private int m_LastFreeGiftIndex			= -1;

		[SerializeField]
		private int[] m_NewCharacters			= new int[m_NumCharacters];

		[SerializeField]
		private long[] m_WeaponTimers			= new long[m_NumWeapons];

		[SerializeField] 
		private int[] m_FreeWeapons				= new int[m_NumWeapons];

		// The amount of each character killed
		[SerializeField]
		private int[] m_CharactersKilled		= new int[m_NumCharacters];

		[SerializeField]
		private int[] m_WeaponsUsed				= new int[m_NumWeapons];

		[SerializeField]
		private bool[] m_EnvironmentsUnlocked	= new bool[m_NumEnvironments];

		[SerializeField]
		private int m_LostGachaCount;

		#endregion

		#region Constructor/Destructor

		public cSaveDataPlayer()
		{
			// The field initializers have already sized the arrays. This sets starting values such
			// as character 0 and environment 0 being unlocked.
			ResetToDefault();
		}
		#endregion Constructor/Destructor
		
		#region Public methods
		/// <summary>
		/// Reset this instance's save data to a default.
		/// </summary>
		public void ResetToDefault()
		{
			for(int i = 0; i < m_NumPlayerSettings; ++ i)
			{
				m_PlayerSettings[i] = false;
			}
			
			for(int i = 0; i < m_NumTutorials; ++ i)
			{
				m_TutorialState[i] = false;
			}
			
			for(int i = 0; i < m_NumStats; ++ i)
			{
				m_SaveStats[i] = 0;
				m_RunStats[i] = 0;
				m_PreviousStats[i] = 0;
			}
			
			m_LastFreeGiftGiven = -1;
			m_LastFreeGiftIndex = -1;
			
			m_NumberOfRunsCompleted = 0;
			m_nBestScore = 0;

			for(int i = 0; i < m_NumHighScores; ++ i)
			{
				m_nHighScores[i] = 0;
			}

			m_nLlamaPodPendingScore = 0;
			m_nLlamaPodProgress = 0;
			m_nAccumulatedScore = 0;
			
			for(int i = 0; i < m_NumCharacters; ++ i)
			{
				// Unlock character 0 always
				if(i == 0)
				{
					// Character states are 0 locked, 1 unlocked but not seen, and 2 unlocked and
					// seen. Character 0 starts at 2, and the single-index setters never change it.
					m_NewCharacters[i] = 2;
				}
				else
				{
					m_NewCharacters[i] = 0;
				}

				m_CharactersKilled[i] = 0;
			}

			m_CurrentCharacter = 0;
			
			for(int i = 0; i < m_NumWeapons; ++ i)
			{
				m_WeaponTimers[i] = 0;
				m_FreeWeapons[i] = 0;

				m_WeaponsUsed[i] = 0;
			}

			for(int i = 0; i < m_NumEnvironments; ++ i)
			{
				// Only environment 0 starts unlocked.
				m_EnvironmentsUnlocked[i] = i == 0 ? true : false;
			}

			m_LostGachaCount = 0;
		}
		
		/// <summary>
		/// This worker method is a support method that protects against save data which may
		/// not have expected arrays as expected.
		/// </summary>
		public void FixSaveData()
		{
			// Only null arrays are rebuilt. An array that is present keeps its stored length, even
			// if a constant has changed.
			if(m_WeaponTimers == null)
			{
				m_WeaponTimers = new long[m_NumWeapons];
				for(int i=0; i<m_NumWeapons; ++i)
				{
					m_WeaponTimers[i] = 0;
				}
			}
			
			if(m_FreeWeapons == null)
			{
				m_FreeWeapons = new int[m_NumWeapons];
				for(int i=0; i<m_NumWeapons; ++i)
				{
					m_FreeWeapons[i] = 0;
				}
			}

			if(m_CharactersKilled == null)
			{
				m_CharactersKilled = new int[m_NumCharacters];
				for(int i=0; i<m_NumCharacters; ++i)
				{
					m_CharactersKilled[i] = 0;
				}
			}

			if(m_WeaponsUsed == null)
			{
				m_WeaponsUsed = new int[m_NumWeapons];
				for(int i=0; i<m_NumWeapons; ++i)
				{
					m_WeaponsUsed[i] = 0;
				}
			}

			if(m_EnvironmentsUnlocked == null)
			{
				m_EnvironmentsUnlocked = new bool[m_NumEnvironments];
				for(int i = 0; i < m_NumEnvironments; ++ i)
				{
					m_EnvironmentsUnlocked[i] = i == 0 ? true : false;
				}
			}
		}
		
		public void ResetRunStats( bool resetPrevStat = false )
		{
			for(int i = 0; i < m_NumStats; ++ i)
			{
				if(resetPrevStat)
				{
					m_PreviousStats[i] = 0;
				}
				else
				{
					m_PreviousStats[i] = m_RunStats[i];
				}
				m_RunStats[i] = 0;
			}
		}
		
		/// <summary>
		/// When the player has completed a game we need to commit any changes to the save data
		/// </summary>
		public void CommitRunStatsToSaveData()
		{
			for(int i = 0; i < m_NumStats; ++ i)
			{
				// Each run stat is truncated before it is added, so a run distance of 2.7 adds 2.
				m_SaveStats[i] = m_SaveStats[i] + (int)m_RunStats[i];
			}
			
			++m_NumberOfRunsCompleted;
			
			// The run is committed before the reset, so the previous stats hold the run that just
			// ended and the run stats start at zero.
			ResetRunStats();
			
			// Committing a run always writes the save.
			cSaveDataManager.GetInstance().SaveGame();
		}
		
		public void SetCharacterUnlocked(int index)
		{
			// A character only moves from locked to 1. An already unlocked character keeps its
			// state.
			if(index >= 0 && index < m_NumCharacters && index != 0 && m_NewCharacters[index] == 0)
			{
				m_NewCharacters[index] = 1;
				cSaveDataManager.GetInstance().SaveGame();
			}
		}

		public void SetCharacterUnlockedAndSeen(int index)
		{
			if(index >= 0 && index < m_NumCharacters && index != 0 && m_NewCharacters[index] != 2)
			{
				m_NewCharacters[index] = 2;
				cSaveDataManager.GetInstance().SaveGame();
			}
		}

		public void SetAllCharactersUnlockedAndSeen()
		{
			for(int i = 0; i < m_NumCharacters; ++i)
			{
				m_NewCharacters[i] = 2;
			}

			cSaveDataManager.GetInstance().SaveGame();
		}
		
		public bool HasCharacterBeenUnlockedAndNotSeen(int index)
		{
			if(index >= 0 && index < m_NumCharacters)
			{
				return m_NewCharacters[index] == 1;
			}

			return false;
		}

		public bool HasAnyCharacterBeenUnlockedAndNotSeen()
		{
			for(int i = 0; i < m_NumCharacters; ++i)
			{
				if(m_NewCharacters[i] == 1)
				{
					return true;
				}
			}

			return false;
		}
		
		public int GetUnlockedCharacterCount()
		{
			int count = 0;
			
			for(int i = 0; i < m_NumCharacters; ++i)
			{
				// Any nonzero state counts as unlocked, whether seen or not.
				if(m_NewCharacters[i] != 0)
				{
					count += 1;
				}
			}
			
			return count;
		}
		
		public bool IsCharacterUnlocked(int index)
		{
			if(index >= 0 && index < m_NumCharacters)
			{
				return m_NewCharacters[index] != 0;
			}

			return false;
		}

		public void KilledACharacter(int index)
		{
			if(index >= 0 && index < m_NumCharacters)
			{
				m_CharactersKilled[index] += 1;
			}
		}

		public int GetKilledCharacterAmount(int index)
		{
			if(index >= 0 && index < m_NumCharacters)
			{
				return m_CharactersKilled[index];
			}

			return 0;
		}

		public int GetTotaLlamaDeaths()
		{
			int total = 0;

			for (int i = 0; i < m_CharactersKilled.Length; ++i)
			{
				total += m_CharactersKilled[i];
			}

			return total;
		}

		public float GetPercentageAllCharactersKilled()
		{
			// The last character index is excluded from both the count and the loop. With only one
			// character this divides 0 by 0, which gives NaN.
			int totalChar = cMasterManager.GetInstance().m_CharacterManager.GetNumCharacters() - 1;
			int totalKilled = 0;

			for(int i = 0; i < totalChar; i++)
			{
				if(GetKilledCharacterAmount(i) > 0)
				{
					totalKilled += 1;
				}
			}

			return (float)totalKilled / (float)totalChar;
		}

		public bool GetEnvironmentUnlocked(int index)
		{
			if(index >= 0 && index < m_NumEnvironments)
			{
				return m_EnvironmentsUnlocked[index];
			}

			return false;
		}

		public void SetEnvironmentUnlocked(int index, bool unlocked = true)
		{
			// The environment manager is told only when the stored value actually changes. The
			// index is cast to cEnvironmentManager.eEnvironmentType, so the two numberings must
			// match.
			if(index >= 0 && index < m_NumEnvironments && m_EnvironmentsUnlocked[index] != unlocked)
			{
				m_EnvironmentsUnlocked[index] = unlocked;
				cMasterManager.GetInstance().m_EnvironmentManager.UpdateAvailableEnvironments((cEnvironmentManager.eEnvironmentType)index);
			}
		}
		
		public long GetWeaponTimer(int index)
		{
			if(index >= 0 && index < m_NumWeapons)
			{
				return m_WeaponTimers[index];
			}
			
			return 0;
		}
		
		public void SetWeaponTimer(int index, long weaponTimer)
		{
			if(index >= 0 && index < m_NumWeapons)
			{
				m_WeaponTimers[index] = weaponTimer;
			}
		}
		
		public int GetFreeWeapons(int index)
		{
			if(index >= 0 && index < m_NumWeapons)
			{
				return m_FreeWeapons[index];
			}
			
			return 0;
		}
		
		public void AddFreeWeapon(int index, int numWeapons=1)
		{
			if(index >= 0 && index < m_NumWeapons)
			{
				m_FreeWeapons[index] += numWeapons;
				// A negative count removes weapons but never takes the total below zero: 2 plus -5
				// gives 0.
				m_FreeWeapons[index] = m_FreeWeapons[index] < 0 ? 0 : m_FreeWeapons[index];
			}
		}
		
		public bool TakeFreeWeapon(int index)
		{
			if(index >= 0 && index < m_NumWeapons && m_FreeWeapons[index] > 0)
			{
				m_FreeWeapons[index] -= 1;
				
				return true;
			}
			
			return false;
		}

		public void WeaponUsed(int index)
		{
			if(index >= 0 && index < m_NumWeapons)
			{
				m_WeaponsUsed[index] += 1;
			}
		}

		public int GetWeaponUsedCount(int index)
		{
			if(index >= 0 && index < m_NumWeapons)
			{
				return m_WeaponsUsed[index];
			}

			return 0;
		}

		public float UsedAllWeaponsPercentage()
		{
			int totalWeapons = 15;
			int totalUsed = 0;

			// On week 1 (when this was first written), 15 weapons are available
			// DO NOT use the weapon manager for the total amount as it only counts the number of available weapons
			for(int i = 0; i < totalWeapons; i++)
			{
				if(GetWeaponUsedCount(i) > 0)
				{
					totalUsed += 1;
				}
			}

			// The result runs from 0 to 1; for example, 6 of the 15 weapons used gives 0.4.
			return (float)totalUsed / (float)totalWeapons;
		}
		
		public bool GetPlayerSetting(ePlayerSettings playerSetting)
		{
			if((int)playerSetting >= 0 && (int)playerSetting < (int)ePlayerSettings.PLAYER_SETTINGS_COUNT)
			{
				return m_PlayerSettings[(int)playerSetting];
			}
			
			return false;
		}
		
		public void SetPlayerSetting(ePlayerSettings playerSetting, bool setting)
		{
			if((int)playerSetting >= 0 && (int)playerSetting < (int)ePlayerSettings.PLAYER_SETTINGS_COUNT)
			{
				m_PlayerSettings[(int)playerSetting] = setting;
				cSaveDataManager.GetInstance().SaveGame();
			}
		}
		
		public bool GetHasCompletedTutorial(int tutorialIndex)
		{
			if(tutorialIndex >= 0 && tutorialIndex < m_NumTutorials)
			{
				return m_TutorialState[tutorialIndex];
			}
			
			return false;
		}
		
		public void SetHasCompletedTutorial(int tutorialIndex, bool state = true)
		{
			if(tutorialIndex >= 0 && tutorialIndex < m_NumTutorials)
			{
				m_TutorialState[tutorialIndex] = state;
				cSaveDataManager.GetInstance().SaveGame();
			}
		}
		
		public int GetStatAsIntCombined(eStats stat)
		{
			// Only the upper bound is checked. A negative value cast to eStats would index out of
			// range.
			if(stat >= eStats.STAT_COUNT)
			{
				Debug.LogError("Trying to access an out of bounds stat");
				return 0;
			}
			
			// Each part is truncated separately, so 1.6 plus 1.6 gives 2, not 3.
			return (int)m_RunStats[(int)stat] + (int)m_SaveStats[(int)stat];
		}
		
		public int GetStatAsInt(eStats stat, eStatType statType)
		{
			if(stat >= eStats.STAT_COUNT)
			{
				Debug.LogError("Trying to access an out of bounds stat");
				return 0;
			}
			
			switch(statType)
			{
			case eStatType.RUN_STAT:
				return (int)m_RunStats[(int)stat];
				
			case eStatType.SAVE_STAT:
				if(stat == eStats.PLAYER_SCORE) 
				{
				}
				return (int)m_SaveStats[(int)stat];
				
			case eStatType.PREVIOUS_RUN_STAT:
				return (int)m_PreviousStats[(int)stat];
			}
			
			return 0;
		}
		
		public float GetStatAsFloat(eStats stat, eStatType statType)
		{
			if(stat >= eStats.STAT_COUNT)
			{
				Debug.LogError("Trying to access an out of bounds stat");
				return 0;
			}
			
			switch(statType)
			{
			case eStatType.RUN_STAT:
				return m_RunStats[(int)stat];
				
			case eStatType.SAVE_STAT:
				if(stat == eStats.PLAYER_SCORE) 
				{
				}
				return m_SaveStats[(int)stat];
				
			case eStatType.PREVIOUS_RUN_STAT:
				return m_PreviousStats[(int)stat];
			}
			
			return 0;
		}
		
		public void SetRunStat(eStats stat, float value)
		{
			if(stat >= eStats.STAT_COUNT)
			{
				Debug.LogError("Trying to access an out of bounds stat");
				return;
			}
			
			m_RunStats[(int)stat] = value;
		}
		
		public void SetRunStat(eStats stat, int value)
		{
			SetRunStat(stat, (float)value);
		}
		
		public void IncreaseRunStat(eStats stat, float increaseValue)
		{
			if(stat >= eStats.STAT_COUNT)
			{
				Debug.LogError("Trying to access an out of bounds stat");
				return;
			}
			
			m_RunStats[(int)stat] += increaseValue;
		}
		
		public void IncreaseRunStat(eStats stat, int increaseValue)
		{
			IncreaseRunStat(stat, (float)increaseValue);
		}
		
		public int GetNumberOfCompletedRuns()
		{
			return m_NumberOfRunsCompleted;
		}

		public void GetLastFreeGiftData(out int lastGivenTime, out int timeSinceLastGift, out int lastGivenIndex)
		{
			DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
			// This is seconds since the Unix epoch. With the initial -1, the time since the last
			// gift is the current time plus one, so a gift never given reads as long overdue.
			int currentTime = (int)((DateTime.UtcNow - epoch).TotalSeconds);
			
			lastGivenTime = m_LastFreeGiftGiven;
			timeSinceLastGift = currentTime - m_LastFreeGiftGiven;
			lastGivenIndex = m_LastFreeGiftIndex;
		}
		
		public void SetLastFreeGiftData(int lastGivenIndex)
		{
			m_LastFreeGiftIndex = lastGivenIndex;
			
			DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
			int currentTime = (int)((DateTime.UtcNow - epoch).TotalSeconds);

			m_LastFreeGiftGiven = currentTime;

			cSaveDataManager.GetInstance().SaveGame();
		}

		public int GetBestScore()
		{
			return m_nBestScore;
		}

		public bool SetNewBestScore(int newScore, float scoreMultiplier)
		{
			// The raw score is kept as pending before the multiplier is applied. Only the best
			// score compares the multiplied value, e.g. 1000 at 1.5 becomes 1500. Each call
			// overwrites the pending score.
			m_nLlamaPodPendingScore = newScore;
			newScore = Mathf.RoundToInt(newScore * scoreMultiplier);
			
			if(newScore > m_nBestScore)
			{
				m_nBestScore = newScore;
				return true;
			}
			
			return false;
		}

		public int GetLlamaPodProgress()
		{
			return m_nLlamaPodProgress;
		}

		public void UpdateAccumulatedScore()
		{
			if(cMasterManager.GetInstance().m_TutorialManager.IsTutorialCompleted(cTutorialManager.eTutorialIndex.TUTORIAL_GAMEPLAY_BASICS))
			{
				float scoreMultiplier = cMasterManager.GetInstance().m_ScoringManager.GetScoreMultiplier();

				// This uses the scoring manager's current multiplier, not the one passed to
				// SetNewBestScore. It must run before ConsumeLlamaPodPendingScore, which zeroes
				// the pending score.
				m_nAccumulatedScore += Mathf.RoundToInt(m_nLlamaPodPendingScore * scoreMultiplier);
			}
		}

		public int ConsumeLlamaPodPendingScore()
		{
			int score = m_nLlamaPodPendingScore;
			// Pod progress grows by the raw pending score, with no multiplier.
			m_nLlamaPodProgress += m_nLlamaPodPendingScore;
			m_nLlamaPodPendingScore = 0;

			return score;
		}

		public void ResetLlamaPodProgress()
		{
			m_nLlamaPodProgress = 0;
		}

		public long GetAccumulatedScore()
		{
			return m_nAccumulatedScore;
		}

		public int GetCurrency()
		{
			return m_Currency;
		}

		public void AddCurrency(int Currency)
		{
			if(Currency < 0)
			{
				// The full amount is recorded even when the balance clamps at zero: 30 coins minus
				// 50 leaves 0 but counts 50 spent.
				m_SaveStats[(int)eStats.COINS_SPENT] += Mathf.Abs(Currency);
			}

			m_Currency = Mathf.Max(m_Currency + Currency, 0);

			cMasterManager.GetInstance().m_AchievementManager.CoinsSpent();
		}

		public int GetCurrentCharacter()
		{
			return m_CurrentCharacter;
		}

		public void SetCurrentCharacter(int nCharacter)
		{
			m_CurrentCharacter = nCharacter;
		}

		public int GetLostGachaCount()
		{
			return m_LostGachaCount;
		}

		public void SetLostGachaCount(int Count)
		{
			m_LostGachaCount = Count;
		}
		#endregion Public methods
	}
	
	public enum ePlayerSettings
	{
		PLAYER_SETTINGS_HAS_SPENT_REAL_MONEY = 0,
		PLAYER_HAS_DISABLED_ADVERTS,
		PLAYER_HAS_DISABLED_MUSIC,
		PLAYER_HAS_DISABLED_SFX,
		PLAYER_HAS_ENABLED_REPLAYKIT,
		PLAYER_HAS_LIKED_FB_PAGE,
		PLAYER_IS_RANDOM,
		PLAYER_HAS_NEW_CHARACTER_TO_SEE,
		PLAYER_HAS_NEW_WEAPON_TO_SEE,
		PLAYER_HAS_NEW_ACHIEVEMENT_TO_SEE,
		
		/// <summary>
		/// This bounds the settings accessors, so it must stay last and must not exceed
		/// m_NumPlayerSettings.
		/// </summary>
		PLAYER_SETTINGS_COUNT,
	}
	
	public enum eStatType
	{
		RUN_STAT=0,
		SAVE_STAT,
		PREVIOUS_RUN_STAT
	}
	
	public enum eStats
	{
		PLAYER_SCORE=0,
		PLAYER_DISTANCE,
		BOSSES_DEFEATED,
		POWERUP_COLLECTED,
		POWERUP_MISSED,
		LLAMABOMB_FIRED,
		LLAMAPOD_COLLECTED,
		USED_CONTINUE,
		BOSS_DEFEATED_CHICKEN,
		BOSS_DEFEATED_BARISTA,
		BOSS_DEFEATED_HIPSTER,
		BOSS_DEFEATED_BIKE,
		BOSS_DEFEATED_ROLLER,
		MINI_CHICKS_DEFEATED,
		COINS_COLLECTED,
		KILLS_SHIELDED,
		KILLS_LIGHTNING,
		KILLS_CLUSTER_ROCKETS,
		KILLS_CUPCAKE_MISSILES,
		KILLS_MILKSHAKE_MISSILES,
		FROZEN_ENEMIES,
		KILLS_LLAMABOMB,
		COINS_SPENT,
		BEARS_KILLED,
		CLAMBURGLAR_APPEARED,
		CLAMBURGLAR_DEFEATED,
		STAT_COUNT, // Must always be at the bottom
	}
}
