/// <summary>
/// A new one holds a locked, unplayed entry for each level of LevelDataHandler.levelArray, in
/// catalogue order, for Load to merge saved progress into.
/// </summary>
[System.Serializable]
public class AllLevelData
{
    public LevelSaveData[] levelSaveDataArray;

    public AllLevelData()
    {
        levelSaveDataArray = new LevelSaveData[LevelDataHandler.levelArray.Length];
        for (int i = 0; i < levelSaveDataArray.Length; i++)
        {
            levelSaveDataArray[i] = new LevelSaveData();
            levelSaveDataArray[i].id = LevelDataHandler.levelArray[i].id;
            levelSaveDataArray[i].locked = true;
        }
    }
}
