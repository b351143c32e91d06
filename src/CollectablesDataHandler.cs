/*
 * Keeps the player's collectable progress in one shared in-memory object backed by a JSON save
 * file, and answers count queries against a fixed static table of every collectable. The first
 * call to Instance builds that object; its constructor starts from default data and merges in any
 * saved entries by id. GotCollectable then sets flags in memory only, and Save writes the whole
 * list back, so progress is kept only once Save is called. The per-level, per-episode and total
 * counters walk collectableArray and read the saved flag at the same index, so the table's order
 * must match the order of the saved array. Bonus entries also record the level they unlock, which
 * BonusLevelUnlocked looks up.
 */
using SwitchSaveData;
using UnityEngine;

public class CollectablesDataHandler
{
    /// <summary>
    /// Shared instance that Instance creates on first use; while it is null, the next call to
    /// Instance builds a fresh object and loads from disk again.
    /// </summary>
    public static CollectablesDataHandler _instance;

    /// <summary>
    /// Per-collectable progress that is read and written at runtime; it is the only state that Save
    /// serialises, and it is replaced wholesale by FormatCollectableSaveData.
    /// </summary>
    public CollectableListData collectablesData;

    /// <summary>
    /// Key under which SaveDataManager stores and reads this data; Load and Save both use it, so
    /// changing it leaves earlier progress unread.
    /// </summary>
    const string filename = "CollectableSaveData";

    /// <summary>
    /// Lazily creates the single instance, so the first caller pays for the constructor's disk
    /// read, and every later caller gets the same object and its unsaved changes.
    /// </summary>
    public static CollectablesDataHandler Instance ()
    {
         if (_instance == null)
             _instance = new CollectablesDataHandler ();
 
       return _instance;
    }

    /// <summary>
    /// Private, so instances come only from Instance; defaults must exist before Load runs, because
    /// Load overwrites matching entries inside that default array.
    /// </summary>
    CollectablesDataHandler()
    {
        this.collectablesData = new CollectableListData();

        // Loading here means any caller of Instance sees saved progress without a separate Load
        // call.
        Load();
    }

    /// <summary>
    /// Merges saved progress into the current array by id rather than taking the saved array whole,
    /// so the array's length and order stay those built by the constructor even if the file lists
    /// entries in another order or holds different ids.
    /// </summary>
    public void Load()
    {
        string loadedData = string.Empty;

        // SaveDataManager.Load fills loadedData through the ref argument and reports whether
        // anything was read; on false the defaults from the constructor are left as they are.
        if (SaveDataManager.Load(ref loadedData, filename))
        {
            // Copy over every saved entry whose id matches a known collectable
            CollectableListData loadedList = JsonUtility.FromJson<CollectableListData>(loadedData);

            // Each current entry is matched against each saved entry, which costs current × saved
            // comparisons. Saved ids with no current entry are dropped, and current entries with
            // no saved match keep their defaults. The inner loop does not stop at the first match,
            // so if the file holds one id twice, the later entry wins.
            for (int i = 0; i < this.collectablesData.collectableDataArray.Length; i++)
            {
                for (int j = 0; j < loadedList.collectableDataArray.Length; j++)
                {
                    if (this.collectablesData.collectableDataArray[i].id == loadedList.collectableDataArray[j].id)
                    {
                        // Assigning at index i keeps the entry in its original slot, which the
                        // index-paired counting methods below depend on.
                        this.collectablesData.collectableDataArray[i] = loadedList.collectableDataArray[j];
                    }
                }
            }
        }
        else
        {
            // A missing file is not an error: play continues with the default, all-uncollected
            // state, and the file is first created when Save runs.
            Debug.LogWarning("File does not exist, new collectable save data created");
        }
    }

    /// <summary>
    /// Writes the whole in-memory list as JSON, replacing whatever is stored under filename;
    /// nothing else in this class writes to disk except FormatCollectableSaveData, which calls
    /// this.
    /// </summary>
    public void Save()
    {
        Debug.Log("Saving data");

        SaveDataManager.Save(JsonUtility.ToJson(this.collectablesData), filename);
    }

    /// <summary>
    /// Marks progress in memory only; without a later Save the change is lost when the game exits.
    /// An unknown id changes nothing and logs nothing, and calling it again for an id already
    /// collected has no further effect.
    /// </summary>
    public void GotCollectable (string id) {
        for (int i = 0; i < this.collectablesData.collectableDataArray.Length; i++)
        {
            // The loop does not break, so every entry sharing this id is marked, not just the
            // first.
            if (this.collectablesData.collectableDataArray[i].id == id)
            {
                this.collectablesData.collectableDataArray[i].collected = true;
            }
        }
    }

    /// <summary>
    /// Static description of every collectable: its id, the level it sits in, its type, and the
    /// level it unlocks, which is empty for all but Bonus entries. The counting methods pair entry
    /// i here with entry i of collectablesData.collectableDataArray, so adding, removing or
    /// reordering rows shifts which saved flag each row reads unless the saved array's order
    /// changes to match.
    /// </summary>
    static public CollectableInformation[] collectableArray = new CollectableInformation[] {
        new CollectableInformation("hsh1_sock01a", "hsh1_level_001", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("hsh1_sock01b", "hsh1_level_001", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("hsh1_sock02a", "hsh1_level_002", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("hsh1_sock02b", "hsh1_level_002", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("hsh1_sock03a", "hsh1_level_003", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("hsh1_sock03b", "hsh1_level_003", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("hsh1_sock04a", "hsh1_level_004", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("hsh1_sock04b", "hsh1_level_004", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("hsh1_sock05a", "hsh1_level_005", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("hsh1_sock06a", "hsh1_level_006", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("hsh1_sock06b", "hsh1_level_006", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("hsh1_sock07a", "hsh1_level_007", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("hsh1_sock08a", "hsh1_level_008", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("hsh1_sock08b", "hsh1_level_008", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("hsh1_sock09a", "hsh1_level_009", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("hsh1_sock09b", "hsh1_level_009", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("hsh1_sock10a", "hsh1_level_010", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("hsh1_sock11a", "hsh1_level_011", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("hsh1_sock11b", "hsh1_level_011", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("hsh1_sock12a", "hsh1_level_012", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("hsh1_sock12b", "hsh1_level_012", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("hsh1_sock13a", "hsh1_level_013", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("hsh1_sock13b", "hsh1_level_013", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("hsh1_sock13c", "hsh1_level_013", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("hsh1_sock14a", "hsh1_level_014", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("hsh1_sock14b", "hsh1_level_014", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("hsh1_sock15a", "hsh1_level_015", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("hsh1_sock15b", "hsh1_level_015", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("hsh1_sock15c", "hsh1_level_015", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("gemU1a", "level_001", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("gemU1b", "level_001", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("gemU2a", "level_002", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("gemU2b", "level_002", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("cake02", "level_002", Collectable.CollectableType.Cake, ""),
        new CollectableInformation("secret02", "level_002", Collectable.CollectableType.Secret, ""),
        new CollectableInformation("gemU3a", "level_003", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("gemU3b", "level_003", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("bonus46", "level_003", Collectable.CollectableType.Bonus, "level_046"),
        new CollectableInformation("cake03", "level_003", Collectable.CollectableType.Cake, ""),
        new CollectableInformation("secret03a", "level_003", Collectable.CollectableType.Secret, ""),
        new CollectableInformation("secret03b", "level_003", Collectable.CollectableType.Secret, ""),
        new CollectableInformation("gemU4a", "level_004", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("gemU4b", "level_004", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("gemU4c", "level_004", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("gemU5a", "level_005", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("gemU5b", "level_005", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("gemU5c", "level_005", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("bonus47", "level_005", Collectable.CollectableType.Bonus, "level_047"),
        new CollectableInformation("secret05", "level_005", Collectable.CollectableType.Secret, ""),
        new CollectableInformation("gemU6a", "level_006", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("gemU6b", "level_006", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("gemU6c", "level_006", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("bonus58", "level_006", Collectable.CollectableType.Bonus, "level_048"),
        new CollectableInformation("gemU7a", "level_007", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("gemU7b", "level_007", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("gemU7c", "level_007", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("cake07", "level_007", Collectable.CollectableType.Cake, ""),
        new CollectableInformation("gemU8a", "level_008", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("gemU8b", "level_008", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("gemU8c", "level_008", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("cake08", "level_008", Collectable.CollectableType.Cake, ""),
        new CollectableInformation("secret08", "level_008", Collectable.CollectableType.Secret, ""),
        new CollectableInformation("gemU9a", "level_009", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("bonus59", "level_009", Collectable.CollectableType.Bonus, "level_049"),
        new CollectableInformation("secret09", "level_009", Collectable.CollectableType.Secret, ""),
        new CollectableInformation("gemU10a", "level_010", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("gemU10b", "level_010", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("gemU11a", "level_011", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("gemU11b", "level_011", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("cake11", "level_011", Collectable.CollectableType.Cake, ""),
        new CollectableInformation("secret11", "level_011", Collectable.CollectableType.Secret, ""),
        new CollectableInformation("gemU12a", "level_012", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("gemU12b", "level_012", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("cake12", "level_012", Collectable.CollectableType.Cake, ""),
        new CollectableInformation("secret12", "level_012", Collectable.CollectableType.Secret, ""),
        new CollectableInformation("gemU13a", "level_013", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("gemU13b", "level_013", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("cake13", "level_013", Collectable.CollectableType.Cake, ""),
        new CollectableInformation("gemU14a", "level_014", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("bonus48", "level_014", Collectable.CollectableType.Bonus, "level_050"),
        new CollectableInformation("gemU15a", "level_015", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("cake15", "level_015", Collectable.CollectableType.Cake, ""),
        new CollectableInformation("gemL16a", "level_016", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("gemL16b", "level_016", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("gemL17a", "level_017", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("gemL17b", "level_017", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("gemL18a", "level_018", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("gemL18b", "level_018", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("cake18", "level_018", Collectable.CollectableType.Cake, ""),
        new CollectableInformation("secret18", "level_018", Collectable.CollectableType.Secret, ""),
        new CollectableInformation("gemL19a", "level_019", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("gemL20a", "level_020", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("gemL20b", "level_020", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("cake20", "level_020", Collectable.CollectableType.Cake, ""),
        new CollectableInformation("secret20", "level_020", Collectable.CollectableType.Secret, ""),
        new CollectableInformation("gemL21a", "level_021", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("gemL21b", "level_021", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("cake21", "level_021", Collectable.CollectableType.Cake, ""),
        new CollectableInformation("secret21", "level_021", Collectable.CollectableType.Secret, ""),
        new CollectableInformation("gemL22a", "level_022", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("bonus49", "level_022", Collectable.CollectableType.Bonus, "level_051"),
        new CollectableInformation("secret22", "level_022", Collectable.CollectableType.Secret, ""),
        new CollectableInformation("gemL23a", "level_023", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("gemL23b", "level_023", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("bonus50", "level_023", Collectable.CollectableType.Bonus, "level_052"),
        new CollectableInformation("secret23", "level_023", Collectable.CollectableType.Secret, ""),
        new CollectableInformation("gemL24a", "level_024", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("gemL25a", "level_025", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("gemL25b", "level_025", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("gemL26a", "level_026", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("gemL26b", "level_026", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("gemL26c", "level_026", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("gemL27a", "level_027", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("gemL27b", "level_027", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("gemL28a", "level_028", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("gemL28b", "level_028", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("bonus57", "level_028", Collectable.CollectableType.Bonus, "level_053"),
        new CollectableInformation("gemL29a", "level_029", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("gemL29b", "level_029", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("gemL29c", "level_029", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("gemL30a", "level_030", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("gemL30b", "level_030", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("gemS31a", "level_031", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("gemS32a", "level_032", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("gemS32b", "level_032", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("gemS33a", "level_033", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("bonus60", "level_033", Collectable.CollectableType.Bonus, "level_054"),
        new CollectableInformation("secret33", "level_033", Collectable.CollectableType.Secret, ""),
        new CollectableInformation("gemS34a", "level_034", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("gemS34b", "level_034", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("bonus51", "level_034", Collectable.CollectableType.Bonus, "level_055"),
        new CollectableInformation("secret34", "level_034", Collectable.CollectableType.Secret, ""),
        new CollectableInformation("gemS35a", "level_035", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("gemS35b", "level_035", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("gemS35c", "level_035", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("cake35", "level_035", Collectable.CollectableType.Cake, ""),
        new CollectableInformation("secret35", "level_035", Collectable.CollectableType.Secret, ""),
        new CollectableInformation("gemS36a", "level_036", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("gemS36b", "level_036", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("bonus52", "level_036", Collectable.CollectableType.Bonus, "level_056"),
        new CollectableInformation("secret36", "level_036", Collectable.CollectableType.Secret, ""),
        new CollectableInformation("gemS37a", "level_037", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("gemS37b", "level_037", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("bonus53", "level_037", Collectable.CollectableType.Bonus, "level_057"),
        new CollectableInformation("secret37", "level_037", Collectable.CollectableType.Secret, ""),
        new CollectableInformation("gemS38a", "level_038", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("gemS38b", "level_038", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("bonus54", "level_038", Collectable.CollectableType.Bonus, "level_058"),
        new CollectableInformation("secret38", "level_038", Collectable.CollectableType.Secret, ""),
        new CollectableInformation("gemS39a", "level_039", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("gemS39b", "level_039", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("cake39", "level_039", Collectable.CollectableType.Cake, ""),
        new CollectableInformation("secret39", "level_039", Collectable.CollectableType.Secret, ""),
        new CollectableInformation("gemS40a", "level_040", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("gemS40b", "level_040", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("bonus55", "level_040", Collectable.CollectableType.Bonus, "level_059"),
        new CollectableInformation("secret40", "level_040", Collectable.CollectableType.Secret, ""),
        new CollectableInformation("gemS41a", "level_041", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("gemS41b", "level_041", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("bonus56", "level_041", Collectable.CollectableType.Bonus, "level_060"),
        new CollectableInformation("secret41", "level_041", Collectable.CollectableType.Secret, ""),
        new CollectableInformation("gemS42a", "level_042", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("gemS42b", "level_042", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("gemS42c", "level_042", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("cake42", "level_042", Collectable.CollectableType.Cake, ""),
        new CollectableInformation("secret42", "level_042", Collectable.CollectableType.Secret, ""),
        new CollectableInformation("gemS43a", "level_043", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("gemS43b", "level_043", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("gemS44a", "level_044", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("cake44", "level_044", Collectable.CollectableType.Cake, ""),
        new CollectableInformation("gemS45a", "level_045", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("gemS45b", "level_045", Collectable.CollectableType.Sock, ""),
        new CollectableInformation("cake64", "level_064", Collectable.CollectableType.Cake, "")
    };

    /// <summary>
    /// Returns the unlocksLevel of the first table row with this id, for example "bonus46" gives
    /// "level_046". Non-bonus rows store "", and an unknown id also returns "", so callers cannot
    /// tell those two cases apart from the result.
    /// </summary>
    public string BonusLevelUnlocked (string collectableId) {

        for (int i = 0; i < collectableArray.Length; i++)
        {
            if (collectableArray[i].collectableId == collectableId)
            {
                return collectableArray[i].unlocksLevel;
            }        
        }

        // No row matched; the empty string is the same value a row with no unlock returns.
        return "";
    }

    /// <summary>
    /// Answers from the saved progress array rather than the static table, so it works for any id
    /// present there, and the first match decides the result.
    /// </summary>
    public bool HasBeenCollected(string collectableId)
    {
        for (int i = 0; i < collectablesData.collectableDataArray.Length; i++)
        {
            if (collectablesData.collectableDataArray[i].id == collectableId)
            {
                return collectablesData.collectableDataArray[i].collected;
            }        
        }

        // An unknown id is logged and treated as not collected rather than throwing, so a typo in
        // a level reads as uncollected.
        Debug.LogWarning("Collectable ID not recognised: " + collectableId);
        return false;
    }

    /// <summary>
    /// Counts Sock-type rows in the table for the level, with no saved data involved; for example
    /// "level_004" has gemU4a, gemU4b and gemU4c, giving 3. A level id with no rows gives 0.
    /// </summary>
    public int GetMaxSocks (string levelId) {

        int total = 0;
        for (int i = 0; i < collectableArray.Length; i++)
        {
            if (collectableArray[i].levelId == levelId && collectableArray[i].type == Collectable.CollectableType.Sock)
            {
                total++;
            }        
        }

        return total; 
    }
    /// <summary>
    /// Same filter as GetMaxSocks plus the saved flag at the same index i, so the result never
    /// exceeds GetMaxSocks for the same level provided the two arrays stay paired by position.
    /// </summary>
    public int GetCollectedSocks (string levelId) {

        int total = 0;
        for (int i = 0; i < collectableArray.Length; i++)
        {
            // The level and type tests come first, so with short-circuit && the saved array is
            // read only for rows that match both.
            if (collectableArray[i].levelId == levelId && collectableArray[i].type == Collectable.CollectableType.Sock && collectablesData.collectableDataArray[i].collected)
            {
                total++;
            }        
        }

        return total; 
    }

    /// <summary>
    /// Counts Cake-type rows for the level; for example "level_003" has only cake03, giving 1, and
    /// most levels give 0 or 1.
    /// </summary>
    public int GetMaxCakes (string levelId) {

        int total = 0;
        for (int i = 0; i < collectableArray.Length; i++)
        {
            if (collectableArray[i].levelId == levelId && collectableArray[i].type == Collectable.CollectableType.Cake)
            {
                total++;
            }        
        }

        return total; 
    }
    /// <summary>
    /// Counts the level's Cake rows whose saved flag at the same index is set.
    /// </summary>
    public int GetCollectedCakes (string levelId) {

        int total = 0;
        for (int i = 0; i < collectableArray.Length; i++)
        {
            if (collectableArray[i].levelId == levelId && collectableArray[i].type == Collectable.CollectableType.Cake && collectablesData.collectableDataArray[i].collected)
            {
                total++;
            }        
        }

        return total; 
    }

    /// <summary>
    /// Counts Bonus-type rows for the level; for example "level_005" has bonus47, giving 1.
    /// </summary>
    public int GetMaxBonuses (string levelId) {

        int total = 0;
        for (int i = 0; i < collectableArray.Length; i++)
        {
            if (collectableArray[i].levelId == levelId && collectableArray[i].type == Collectable.CollectableType.Bonus)
            {
                total++;
            }        
        }

        return total; 
    }
    /// <summary>
    /// Counts the level's Bonus rows whose saved flag at the same index is set.
    /// </summary>
    public int GetCollectedBonuses (string levelId) {

        int total = 0;
        for (int i = 0; i < collectableArray.Length; i++)
        {
            if (collectableArray[i].levelId == levelId && collectableArray[i].type == Collectable.CollectableType.Bonus && collectablesData.collectableDataArray[i].collected)
            {
                total++;
            }        
        }

        return total; 
    }

    /// <summary>
    /// Computes all six counts in a single pass over the table, rather than calling the six
    /// separate methods, which would scan it six times. Secret-type rows are skipped entirely. For
    /// "level_003": gemU3a and gemU3b give 2 socks, cake03 gives 1 cake, bonus46 gives 1 bonus, and
    /// secret03a and secret03b add nothing.
    /// </summary>
    public LevelCollectables GetLevelCollectableData(string levelId) 
    {
        int maxSocks = 0;
        int maxCakes = 0;
        int maxBonuses = 0;
        int collectedSocks = 0;
        int collectedCakes = 0;
        int collectedBonuses = 0;

        for (int i = 0; i < collectableArray.Length; i++)
        {
            if (collectableArray[i].levelId == levelId)
            {
                if (collectableArray[i].type == Collectable.CollectableType.Sock)
                {
                    maxSocks++;
                    // The saved flag is read by the same index i as the table row, following the
                    // same positional pairing as the single-purpose counters.
                    if (collectablesData.collectableDataArray[i].collected) 
                    {
                        collectedSocks++;
                    }
                } 

                // The three type checks are separate ifs rather than else-ifs, but each row has
                // one type, so each row adds to at most one pair of counters.
                if (collectableArray[i].type == Collectable.CollectableType.Cake)
                {
                    maxCakes++;
                    if (collectablesData.collectableDataArray[i].collected) 
                    {
                        collectedCakes++;
                    }
                } 

                if (collectableArray[i].type == Collectable.CollectableType.Bonus)
                {
                    maxBonuses++;
                    if (collectablesData.collectableDataArray[i].collected) 
                    {
                        collectedBonuses++;
                    }
                }
            }
        }

        // The constructor arguments alternate max and collected for each type in the order socks,
        // cakes, bonuses; swapping them would mislabel the totals.
        return new LevelCollectables(maxSocks, collectedSocks, maxCakes, collectedCakes, maxBonuses, collectedBonuses);
    }

    /// <summary>
    /// Sums per-level counts over the level list of a named episode. Each level triggers a full
    /// table scan, so the cost is the number of levels times the table length, and a level listed
    /// twice in an episode would be counted twice.
    /// </summary>
    public LevelCollectables GetEpisodeCollectableData(string episodeId)
    {
        string[] levels;

        // Episode names are matched exactly and case-sensitively; the level lists themselves come
        // from LevelDataHandler.
        switch (episodeId)
        {
            case "hsh1":
                levels = LevelDataHandler.Hsh1Episode;
                break;
            case "underground":
                levels = LevelDataHandler.UndergroundEpisode;
                break;
            case "london":
                levels = LevelDataHandler.LondonEpisode;
                break;
            case "space":
                levels = LevelDataHandler.SpaceEpisode;
                break;
            case "training":
                levels = LevelDataHandler.TrainingEpisode;
                break;
            case "bonus":
                levels = LevelDataHandler.BonusEpisode;
                break;

            // An unrecognised episode is logged and given an empty level list, so the method
            // returns all-zero counts instead of failing.
            default:
                Debug.LogWarning("Invalid Episode ID..." + episodeId);
                levels = new string[0];
                break;
        }

        int maxSocks = 0;
        int maxCakes = 0;
        int maxBonuses = 0;
        int collectedSocks = 0;
        int collectedCakes = 0;
        int collectedBonuses = 0;

        // With an empty list this loop does not run and the six counters stay 0.
        for (int i = 0; i < levels.Length; i++)
        {
            string levelId = levels[i];

            // Reuses the per-level pass so that episode totals follow exactly the same counting
            // rules, including that Secret rows are ignored.
            LevelCollectables levelCollectables = GetLevelCollectableData(levelId);

            maxSocks += levelCollectables.maxSocks;
            collectedSocks += levelCollectables.collectedSocks;
            maxCakes += levelCollectables.maxCakes;
            collectedCakes += levelCollectables.collectedCakes;
            maxBonuses += levelCollectables.maxBonuses;
            collectedBonuses += levelCollectables.collectedBonuses;
        }

        return new LevelCollectables(maxSocks, collectedSocks, maxCakes, collectedCakes, maxBonuses, collectedBonuses);
    }

    /// <summary>
    /// Counts collected Sock rows across every level, with no level filter, pairing table and saved
    /// flags by index as the per-level counters do.
    /// </summary>
    public int GetTotalSocksCollected() 
    {
        int total = 0;
        for (int i = 0; i < collectableArray.Length; i++)
        {
            if (collectableArray[i].type == Collectable.CollectableType.Sock && collectablesData.collectableDataArray[i].collected)
            {
                total++;
            }        
        }

        return total; 
    }

    /// <summary>
    /// Counts collected rows of Bonus type across every level.
    /// </summary>
    public int GetTotalJoypadsCollected() 
    {
        int total = 0;
        for (int i = 0; i < collectableArray.Length; i++)
        {
            if (collectableArray[i].type == Collectable.CollectableType.Bonus && collectablesData.collectableDataArray[i].collected)
            {
                total++;
            }        
        }

        return total; 
    }

    /// <summary>
    /// Counts collected Cake rows across every level.
    /// </summary>
    public int GetTotalCakesCollected() 
    {
        int total = 0;
        for (int i = 0; i < collectableArray.Length; i++)
        {
            if (collectableArray[i].type == Collectable.CollectableType.Cake && collectablesData.collectableDataArray[i].collected)
            {
                total++;
            }        
        }

        return total; 
    }

    /// <summary>
    /// Wipes progress: fresh default data replaces the in-memory list and is written straight to
    /// disk, so the old file contents cannot be restored through this class afterwards.
    /// </summary>
    public void FormatCollectableSaveData()
    {
        // This assigns a new object to the field; code that kept a reference to the previous
        // collectablesData object still sees the old flags.
        collectablesData = new CollectableListData();

        // Saving immediately makes the reset survive a restart; without it, the next constructor's
        // Load would bring the old progress back.
        Save();
    }
}
