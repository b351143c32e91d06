/*
 * Keeps a fixed catalogue of levels (episode, level number, time thresholds, bonus flag) together
 * with the player's per-level progress, which is stored as JSON through SaveDataManager under one
 * file name. A lazily created singleton builds a default AllLevelData and then overlays whatever
 * records were saved before, matching them by id. Lookups scan levelArray or the progress array
 * linearly by id, while the episode string arrays set play order, next-level navigation, unlocking
 * and star totals. Progress changes only touch memory until Save is called. Star ratings multiply
 * the time passed in by 30 before comparing it with the table's thresholds.
 */
using UnityEngine;
using SwitchSaveData;

public class LevelDataHandler
{
	/// <summary>
	/// Filled by Instance on its first call; because it is public, assigning it replaces the shared
	/// handler for every later caller.
	/// </summary>
	public static LevelDataHandler _instance;

	/// <summary>
	/// Replaced by a new object in FormatLevelSaveData, so a reference kept from before that call
	/// no longer reflects what gets saved.
	/// </summary>
	public AllLevelData levelData;

	/// <summary>
	/// The same name is used for both SaveDataManager.Load and SaveDataManager.Save, so reads and
	/// writes always hit one stored file.
	/// </summary>
	private const string filename = "LevelSaveData";

	/// <summary>
	/// Static reference table read by GetLevelNumber, GetLevelEpisode, IsLevelBonus,
	/// GetLevelInformation and GetThreeStarLevels. Episode membership for navigation, unlocking and
	/// star totals comes from the string arrays below, not from this table. The star code assumes
	/// devTime &lt;= briskTime &lt;= parTime for each entry.
	/// </summary>
	public static LevelInformation[] levelArray =
	{
		new LevelInformation("hsh1_level_001", "hsh1", 1, 15, 2760, 1380, 480, false),
		new LevelInformation("hsh1_level_002", "hsh1", 2, 15, 2700, 1350, 450, false),
		new LevelInformation("hsh1_level_003", "hsh1", 3, 15, 2640, 1320, 420, false),
		new LevelInformation("hsh1_level_004", "hsh1", 4, 15, 2580, 1290, 390, false),
		new LevelInformation("hsh1_level_005", "hsh1", 5, 15, 2880, 1440, 540, false),
		new LevelInformation("hsh1_level_006", "hsh1", 6, 15, 4320, 2160, 1260, false),
		new LevelInformation("hsh1_level_007", "hsh1", 7, 15, 2580, 1290, 390, false),
		new LevelInformation("hsh1_level_008", "hsh1", 8, 15, 2420, 1710, 810, false),
		new LevelInformation("hsh1_level_009", "hsh1", 9, 15, 4500, 2250, 1350, false),
		new LevelInformation("hsh1_level_010", "hsh1", 10, 15, 3060, 1530, 630, false),
		new LevelInformation("hsh1_level_011", "hsh1", 11, 15, 3480, 1740, 840, false),
		new LevelInformation("hsh1_level_012", "hsh1", 12, 15, 3180, 1590, 690, false),
		new LevelInformation("hsh1_level_013", "hsh1", 13, 15, 4260, 2130, 1230, false),
		new LevelInformation("hsh1_level_014", "hsh1", 14, 15, 3720, 1860, 960, false),
		new LevelInformation("hsh1_level_015", "hsh1", 15, 15, 8280, 4140, 3240, false),

		new LevelInformation("level_001", "underground", 1, 15, 1854, 927, 355, false),
		new LevelInformation("level_002", "underground", 2, 15, 2820, 1410, 286, false),
		new LevelInformation("level_003", "underground", 3, 15, 2733, 1367, 213, false),
		new LevelInformation("level_004", "underground", 4, 15, 3075, 1538, 576, false),
		new LevelInformation("level_005", "underground", 5, 15, 3096, 1548, 514, false),
		new LevelInformation("level_006", "underground", 6, 15, 5040, 2520, 473, false),
		new LevelInformation("level_007", "underground", 7, 15, 2481, 1241, 559, false),
		new LevelInformation("level_008", "underground", 8, 15, 1938, 969, 352, false),
		new LevelInformation("level_009", "underground", 9, 15, 2766, 1383, 301, false),
		new LevelInformation("level_010", "underground", 10, 15, 3810, 1905, 603, false),
		new LevelInformation("level_011", "underground", 11, 15, 4407, 2204, 694, false),
		new LevelInformation("level_012", "underground", 12, 15, 5268, 2634, 825, false),
		new LevelInformation("level_013", "underground", 13, 15, 2439, 1220, 449, false),
		new LevelInformation("level_014", "underground", 14, 15, 2397, 1199, 309, false),
		new LevelInformation("level_015", "underground", 15, 15, 3489, 1745, 211, false),

		new LevelInformation("level_016", "london", 1, 15, 1425, 713, 255, false),
		new LevelInformation("level_017", "london", 2, 15, 2733, 1367, 464, false),
		new LevelInformation("level_018", "london", 3, 15, 1488, 744, 234, false),
		new LevelInformation("level_019", "london", 4, 15, 2082, 1041, 283, false),
		new LevelInformation("level_020", "london", 5, 15, 1716, 858, 243, false),
		new LevelInformation("level_021", "london", 6, 15, 3222, 1611, 300, false),
		new LevelInformation("level_022", "london", 7, 15, 3885, 1943, 524, false),
		new LevelInformation("level_023", "london", 8, 15, 6711, 3356, 994, false),
		new LevelInformation("level_024", "london", 9, 15, 5883, 2942, 473, false),
		new LevelInformation("level_025", "london", 10, 15, 5133, 2567, 149, false),
		new LevelInformation("level_026", "london", 11, 15, 1509, 755, 301, false),
		new LevelInformation("level_027", "london", 12, 15, 2004, 1002, 307, false),
		new LevelInformation("level_028", "london", 13, 15, 5229, 2615, 542, false),
		new LevelInformation("level_029", "london", 14, 15, 3396, 1698, 618, false),
		new LevelInformation("level_030", "london", 15, 15, 3651, 1826, 354, false),

		new LevelInformation("level_031", "space", 1, 15, 1428, 714, 309, false),
		new LevelInformation("level_032", "space", 2, 15, 2241, 1121, 345, false),
		new LevelInformation("level_033", "space", 3, 15, 1479, 740, 153, false),
		new LevelInformation("level_034", "space", 4, 15, 2202, 1101, 385, false),
		new LevelInformation("level_035", "space", 5, 15, 1203, 602, 214, false),
		new LevelInformation("level_036", "space", 6, 15, 2217, 1109, 364, false),
		new LevelInformation("level_037", "space", 7, 15, 3933, 1967, 921, false),
		new LevelInformation("level_038", "space", 8, 15, 3207, 1604, 673, false),
		new LevelInformation("level_039", "space", 9, 15, 3591, 1796, 818, false),
		new LevelInformation("level_040", "space", 10, 15, 5757, 2879, 1280, false),
		new LevelInformation("level_041", "space", 11, 15, 5595, 2798, 859, false),
		new LevelInformation("level_042", "space", 12, 15, 4428, 2214, 907, false),
		new LevelInformation("level_043", "space", 13, 15, 8190, 4095, 1429, false),
		new LevelInformation("level_044", "space", 14, 15, 3477, 1739, 432, false),
		new LevelInformation("level_045", "space", 15, 15, 3066, 1533, 758, false),

		new LevelInformation("level_046", "underground", 1, 1, 996, 498, 276, true),
		new LevelInformation("level_047", "underground", 1, 1, 3555, 1778, 788, true),
		new LevelInformation("level_048", "underground", 1, 1, 3279, 1640, 440, true),
		new LevelInformation("level_049", "underground", 1, 1, 4338, 2169, 1167, true),
		new LevelInformation("level_050", "underground", 1, 1, 2751, 1376, 466, true),
		new LevelInformation("level_051", "london", 1, 1, 2973, 1487, 763, true),
		new LevelInformation("level_052", "london", 1, 1, 7017, 3509, 1944, true),
		new LevelInformation("level_053", "london", 1, 1, 2562, 1281, 714, true),
		new LevelInformation("level_054", "space", 1, 1, 3045, 1523, 660, true),
		new LevelInformation("level_055", "space", 1, 1, 3804, 1902, 1220, true),
		new LevelInformation("level_056", "space", 1, 1, 3582, 1791, 336, true),
		new LevelInformation("level_057", "space", 1, 1, 2154, 1077, 566, true),
		new LevelInformation("level_058", "space", 1, 1, 2826, 1413, 710, true),
		new LevelInformation("level_059", "space", 1, 1, 9105, 4553, 1549, true),
		new LevelInformation("level_060", "space", 1, 1, 6630, 3315, 1697, true),

		new LevelInformation("level_061", "training", 1, 3, 993, 497, 210, false),
		new LevelInformation("level_062", "training", 2, 3, 1617, 809, 333, false),
		new LevelInformation("level_063", "training", 3, 3, 1809, 905, 447, false),

		new LevelInformation("level_064", "bonus", 1, 1, 4332, 2166, 762, true),
	};

	/// <summary>
	/// Play order for the episode, which differs from numeric order: hsh1_level_005 comes third, so
	/// GetNextLevel("hsh1_level_002") gives hsh1_level_005 and GetNextLevel("hsh1_level_005") gives
	/// hsh1_level_003.
	/// </summary>
	public static string[] Hsh1Episode =
	{
		"hsh1_level_001",
		"hsh1_level_002",
		"hsh1_level_005",
		"hsh1_level_003",
		"hsh1_level_004",
		"hsh1_level_006",
		"hsh1_level_007",
		"hsh1_level_008",
		"hsh1_level_009",
		"hsh1_level_010",
		"hsh1_level_011",
		"hsh1_level_012",
		"hsh1_level_013",
		"hsh1_level_014",
		"hsh1_level_015",
	};

	/// <summary>
	/// Same reordering as Hsh1Episode, with level_005 placed between level_002 and level_003.
	/// </summary>
	public static string[] UndergroundEpisode =
	{
		"level_001",
		"level_002",
		"level_005",
		"level_003",
		"level_004",
		"level_006",
		"level_007",
		"level_008",
		"level_009",
		"level_010",
		"level_011",
		"level_012",
		"level_013",
		"level_014",
		"level_015"
	};

	public static string[] LondonEpisode =
	{
		"level_016",
		"level_017",
		"level_018",
		"level_019",
		"level_020",
		"level_021",
		"level_022",
		"level_023",
		"level_024",
		"level_025",
		"level_026",
		"level_027",
		"level_028",
		"level_029",
		"level_030"
	};

	public static string[] SpaceEpisode =
	{
		"level_031",
		"level_032",
		"level_033",
		"level_034",
		"level_035",
		"level_036",
		"level_037",
		"level_038",
		"level_039",
		"level_040",
		"level_041",
		"level_042",
		"level_043",
		"level_044",
		"level_045"
	};

	public static string[] TrainingEpisode =
	{
		"level_061",
		"level_062",
		"level_063",
	};

	/// <summary>
	/// Starts with level_064, followed by level_046 to level_060, so all sixteen bonus levels count
	/// as one episode for navigation, unlocking and GetEpisodeMaxStarCount (16 × 3 = 48).
	/// </summary>
	public static string[] BonusEpisode =
	{
		"level_064",
		"level_046",
		"level_047",
		"level_048",
		"level_049",
		"level_050",
		"level_051",
		"level_052",
		"level_053",
		"level_054",
		"level_055",
		"level_056",
		"level_057",
		"level_058",
		"level_059",
		"level_060"
	};

	/// <summary>
	/// Builds the handler, and so runs Load, on the first call only; later calls return the same
	/// object.
	/// </summary>
	public static LevelDataHandler Instance()
	{
		if (_instance == null) {
			_instance = new LevelDataHandler();
		}
		return _instance;
	}

	private LevelDataHandler()
	{
		// Defaults are created before Load so that when nothing is stored, or a stored entry is
		// missing, the default record for that id stays in place.
		levelData = new AllLevelData();
		Load();
	}

	public void Load()
	{
		string result = string.Empty;
		// Load reports through its bool whether data was read, and writes the text into result by
		// reference.
		if (SaveDataManager.Load(ref result, filename))
		{
			AllLevelData allLevelData = JsonUtility.FromJson<AllLevelData>(result);
			// Merge by id. Stored records whose id has no default entry are dropped, and defaults
			// with no stored match remain unchanged. If the stored JSON repeats an id, the later
			// record wins because the inner loop does not stop at the first match.
			for (int i = 0; i < levelData.levelSaveDataArray.Length; ++i)
			{
				for (int j = 0; j < allLevelData.levelSaveDataArray.Length; ++j)
				{
					if (levelData.levelSaveDataArray[i].id == allLevelData.levelSaveDataArray[j].id)
					{
						levelData.levelSaveDataArray[i] = allLevelData.levelSaveDataArray[j];
					}
				}
			}
		}
		else
		{
			Debug.LogWarning("File does not exist, new level save data created");
		}
	}

	public void Save()
	{
		Debug.Log("Saving level data");

		// Writes the whole of levelData at once. UpdateLevelData and the unlock methods change
		// memory only, so this must be called afterwards for their changes to persist.
		SaveDataManager.Save(JsonUtility.ToJson(levelData), filename);
	}

	public int GetLevelNumber(string levelId)
	{
		int levelNum = 0;
		// Scans to the end without breaking, so the last entry matching the id wins; an unknown id
		// returns 0.
		for (int i = 0; i < levelArray.Length; i++)
		{
			if (levelArray[i] == null)
			{
				continue;
			}

			if (levelArray[i].id == levelId)
			{
				levelNum = levelArray[i].levelNum;
			}
		}
		return levelNum;
	}

	public string GetLevelEpisode(string levelId)
	{
		string levelEpisode = "";
		// Same full scan as GetLevelNumber; an unknown id returns an empty string.
		for (int i = 0; i < levelArray.Length; i++)
		{
			if (levelArray[i] == null)
			{
				continue;
			}

			if (levelArray[i].id == levelId)
			{
				levelEpisode = levelArray[i].episode;
			}
		}
		return levelEpisode;
	}

	public bool IsLevelBonus(string levelId)
	{
		// Returns at the first matching entry; an id not in levelArray counts as not bonus.
		for (int i = 0, arrayLen = levelArray.Length; i < arrayLen; i++)
		{
			LevelInformation levelInfo = levelArray[i];
			if (levelInfo == null)
			{
				continue;
			}

			if (levelInfo.id == levelId)
			{
				return levelInfo.isBonus;
			}
		}
		return false;
	}

	public bool IsLevelTraining(string levelId)
	{
		// Training status is decided by membership in TrainingEpisode, not by any field of
		// levelArray.
		for (int i = 0; i < TrainingEpisode.Length; ++i)
		{
			if (TrainingEpisode[i] == levelId)
			{
				return true;
			}
		}
		return false;
	}

	public LevelInformation GetLevelInformation (string levelId)
	{
		// Returns the first matching entry, or null when the id is not in levelArray.
		for (int i = 0; i < levelArray.Length; i++)
		{
			if (levelArray[i] == null)
			{
				continue;
			}

			if (levelArray[i].id == levelId)
			{
				return levelArray[i];
			}
		}
		return null;
	}

	public LevelSaveData GetLevelSaveData(string levelId)
	{
		// Searches the player's progress, not the static table; returns null for an id with no
		// record.
		for (int i = 0; i < levelData.levelSaveDataArray.Length; i++)
		{
			if (levelData.levelSaveDataArray[i] == null)
			{
				continue;
			}

			if (levelData.levelSaveDataArray[i].id == levelId)
			{
				return levelData.levelSaveDataArray[i];
			}
		}
		return null;
	}

	public int CalculateLevelStarCount(string levelId, float gameTime)
	{
		// levelId must name an entry in levelArray, because levelInfo is used below without a null
		// check.
		LevelInformation levelInfo = GetLevelInformation(levelId);

		// Example with thresholds devTime 300, briskTime 900 and parTime 1800: 20 s becomes 600,
		// which is over devTime but within briskTime, giving 3 stars. 70 s becomes 2100, which
		// misses every threshold and keeps the 1 star from the positive-time check.
		gameTime *= 30;
		int starCount = (gameTime > 0) ? 1 : 0;

		if (gameTime <= levelInfo.devTime)
		{
			starCount = 4;
		}
		else if (gameTime <= levelInfo.briskTime)
		{
			starCount = 3;
		}
		else if (gameTime <= levelInfo.parTime)
		{
			starCount = 2;
		}
		return starCount;
	}

	public float CalculateTimeDifferenceRequiredForNextStar(string levelId, float currentBestTime)
	{
		// levelId must be in levelArray, since levelInfo is dereferenced directly.
		LevelInformation levelInfo = GetLevelInformation(levelId);

		currentBestTime *= 30;
		// Measures against the nearest threshold the time has not yet met and converts back by
		// dividing by 30. Example: a best of 40 s becomes 1200; with parTime 1000 the result is
		// (1200 - 1000) / 30 ≈ 6.67 s. Once the time is within devTime, the result is 0.
		if (currentBestTime > levelInfo.parTime)
		{
			return (currentBestTime - levelInfo.parTime)/30;
		}
		else if (currentBestTime > levelInfo.briskTime)
		{
			return (currentBestTime - levelInfo.briskTime)/30;
		}
		else if (currentBestTime > levelInfo.devTime)
		{
			return (currentBestTime - levelInfo.devTime)/30;
		}
		return 0;
	}

	public int GetEpisodeStarCount(string episodeId)
	{
		int starCount = 0;
		string[] episodeLevels;

		// Maps episodes the same way as GetLevelsForEpisode but logs a warning instead; an unknown
		// id yields 0 stars.
		switch(episodeId)
		{
			case "hsh1":
				episodeLevels = Hsh1Episode;
				break;

			case "underground":
				episodeLevels = UndergroundEpisode;
				break;

			case "london":
				episodeLevels = LondonEpisode;
				break;

			case "space":
				episodeLevels = SpaceEpisode;
				break;

			case "training":
				episodeLevels = TrainingEpisode;
				break;

			case "bonus":
				episodeLevels = BonusEpisode;
				break;

			default:
				Debug.LogWarning("Invalid Episode ID..." + episodeId);
				episodeLevels = new string[0];
				break;
		}

		for (int i = 0; i < episodeLevels.Length; i++)
		{
			for (int j = 0; j < levelData.levelSaveDataArray.Length; j++)
			{
                LevelSaveData levelSaveData = levelData.levelSaveDataArray[j];
                if (levelSaveData != null && levelSaveData.id == episodeLevels[i])
				{
					// Each level adds at most 3 stars, so a 4-star devTime result still counts as
					// 3. This keeps the total within GetEpisodeMaxStarCount.
					starCount += Mathf.Min(levelSaveData.stars, 3);
				}
			}
		}
		return starCount;
	}

	public int GetEpisodeMaxStarCount(string episodeId)
	{
		// Three stars per level in the episode's order array, for example 15 × 3 = 45 for london;
		// an unknown episode gives 0.
		return GetLevelsForEpisode(episodeId).Length * 3;
	}

	/**
	 * episodeId is hsh1, underground, london, space, training, bonus
	 */
	public string[] GetLevelsForEpisode(string episodeId)
	{
		// Returns the shared static arrays themselves, so a caller that writes into the result
		// changes the episode order for everyone.
		switch(episodeId)
		{
			case "hsh1":
				return Hsh1Episode;

			case "underground":
				return UndergroundEpisode;

			case "london":
				return LondonEpisode;

			case "space":
				return SpaceEpisode;

			case "training":
				return TrainingEpisode;

			case "bonus":
				return BonusEpisode;
			default:
				Debug.Log("Invalid Episode ID:" + episodeId);
				return new string[0];
		}
	}

	public string GetNextLevel(string levelId)
	{
		// get the episode first
		string levelEpisode = GetEpisodeIdForLevelId(levelId);

		// get the levels of the episode
		string[] episodeLevels = GetLevelsForEpisode(levelEpisode);
		// iterate through the level array - when we find the level matching updated the index
		string nextLevel = "";
		// Set once levelId is passed, so the following entry is returned. E.g. hsh1_level_002
		// gives hsh1_level_005. Returns "" when levelId is last or in no episode list.
		bool isNextLevel = false;
		for (int i = 0; i < episodeLevels.Length; ++i)
		{
			if (episodeLevels[i] == levelId) {
				isNextLevel = true;
				continue;
			}

			if (isNextLevel) {
				nextLevel = episodeLevels[i];
				break;
			}
		}
		// return the stored next level id
		return nextLevel;
	}

	/// <summary>
	/// Stars and best time only ever improve. A stored bestTime of 0 counts as unset, so any time
	/// replaces it. Attempts accumulate, and the level is marked completed. Example: stored 2 stars
	/// and 45 s, then a call with 1 star and 40 s leaves 2 stars and sets 40 s.
	/// </summary>
	public void UpdateLevelData(string levelId, int starCount, float time, int attempts)
	{
		Debug.Log("UpdateLevelData() levelId: " + levelId + ", starCount: " + starCount + ", time: " + time);
		for (int i = 0; i < levelData.levelSaveDataArray.Length; ++i)
		{
			LevelSaveData levelSaveData = levelData.levelSaveDataArray[i];
			if (levelSaveData.id == levelId) {
				Debug.Log("UpdateLevelData()...found level id...stars = " + levelSaveData.stars + ", bestTime = " + levelSaveData.bestTime);
				if (levelSaveData.stars < starCount) {
					levelSaveData.stars = starCount;
					Debug.Log("UpdateLevelData()...improved star count for level");
				}
				if (levelSaveData.bestTime == 0 || levelSaveData.bestTime > time) {
					levelSaveData.bestTime = time;
					Debug.Log("UpdateLevelData()...improved best time for level");
				}
				levelSaveData.attempts += attempts;
				levelSaveData.levelCompleted = true;
			}
		}
	}

	/// <summary>
	/// Changes memory only; call Save to keep the result.
	/// </summary>
	public void UnlockAllLevels() {
		for (int i = 0; i < levelData.levelSaveDataArray.Length; ++i) {
			levelData.levelSaveDataArray[i].locked = false;
		}
	}

	public void UnlockLevel(string levelId)
	{
		// find the level for the id and set locked to false
		for(int i = 0; i < levelData.levelSaveDataArray.Length; ++i){
			if (levelData.levelSaveDataArray[i].id == levelId) {
				levelData.levelSaveDataArray[i].locked = false;
			}
		}
	}

	/// <summary>
	/// Walks the episode in play order and unlocks incomplete levels until two incomplete ones have
	/// been counted, so at most two uncompleted levels are opened ahead. Example: with underground
	/// level_001 and level_002 completed, level_005 and level_003 are unlocked. Every id in the
	/// episode must have a save record, because the result of GetLevelSaveData is used without a
	/// null check.
	/// </summary>
	public void UnlockLevels(string levelCompletedId)
	{
		string episodeId = GetEpisodeIdForLevelId(levelCompletedId);
		int incompleteLevels = 0;
		string[] episodeLevels = GetLevelsForEpisode(episodeId);

		for (int i = 0; i < episodeLevels.Length; i++)
		{
			LevelSaveData levelSaveData = GetLevelSaveData(episodeLevels[i]);
			if (!levelSaveData.levelCompleted)
			{
				if (levelSaveData.locked) {
					UnlockLevel(episodeLevels[i]);
				}
				incompleteLevels++;
			}
			// Checked after every level, including completed ones, but only incomplete levels
			// raise the count, so completed levels never use up the limit of two.
			if (incompleteLevels >= 2)
			{
				break;
			}
		}
	}

	public bool IsLevelLocked(string levelId)
	{
		// Scans every record and reports the last one matching the id; an id with no record
		// reports unlocked.
		bool isLocked = false;
		for (int i = 0; i < levelData.levelSaveDataArray.Length; ++i) {
			if (levelData.levelSaveDataArray[i].id == levelId) {
				isLocked = levelData.levelSaveDataArray[i].locked;
			}
		}
		return isLocked;
	}

	public void FormatLevelSaveData()
	{
		// clear out the level data
		levelData = new AllLevelData();
		// Writes the defaults at once, which overwrites any stored progress in the save file.
		Save();
	}

	public bool IsLevelIdLastInEpisode (string levelId)
	{
		string levelEpisode = GetEpisodeIdForLevelId(levelId);
		string[] episodeLevels = GetLevelsForEpisode(levelEpisode);
		// The length check protects the index when the id belongs to no episode and an empty array
		// comes back.
		if (episodeLevels.Length > 0 && episodeLevels[episodeLevels.Length-1] == levelId) {
			return true;
		}
		return false;
	}

	public string GetEpisodeIdForLevelId (string levelId)
	{
		// Checks the arrays in a fixed order and returns at the first match, so bonus ids
		// level_046 to level_060 resolve to "bonus" here. An id found nowhere returns an empty
		// string, which GetLevelsForEpisode turns into an empty array.
		for (int i = 0; i < Hsh1Episode.Length; ++i) {
			if (Hsh1Episode[i] == levelId) {
				return "hsh1";
			}
		}
		for (int i = 0; i < UndergroundEpisode.Length; ++i) {
			if (UndergroundEpisode[i] == levelId) {
				return "underground";
			}
		}
		for (int i = 0; i < LondonEpisode.Length; ++i) {
			if (LondonEpisode[i] == levelId) {
				return "london";
			}
		}
		for (int i = 0; i < SpaceEpisode.Length; ++i) {
			if (SpaceEpisode[i] == levelId) {
				return "space";
			}
		}
		for (int i = 0; i < TrainingEpisode.Length; ++i) {
			if (TrainingEpisode[i] == levelId) {
				return "training";
			}
		}
		for (int i = 0; i < BonusEpisode.Length; ++i) {
			if (BonusEpisode[i] == levelId) {
				return "bonus";
			}
		}
		return "";
	}

	public int GetBonusesCompleted ()
	{
		int bonusCount = 0;
		// Counts completed levels in BonusEpisode, level_064 included; ids without a save record
		// are skipped.
		for (int i = 0; i < BonusEpisode.Length; ++i) {
			string levelId = BonusEpisode[i];
			LevelSaveData levelSaveData = GetLevelSaveData(levelId);
			if (levelSaveData != null && levelSaveData.levelCompleted) {
				++bonusCount;
			}
		}
		return bonusCount;
	}

	public int GetThreeStarLevels ()
	{
		int threeStarLevels = 0;
        // Goes over every catalogued level, training and bonus included, and counts 4-star results
        // as well because the test is stars >= 3.
        for (int i = 0; i < levelArray.Length; ++i) {
			string levelId = levelArray[i].id;
			LevelSaveData saveData = GetLevelSaveData(levelId);
			if (saveData != null && saveData.stars >= 3) {
				++threeStarLevels;
			}
		}
		return threeStarLevels;
	}
}
