/// <summary>
/// A new one holds an uncollected entry for each item of CollectablesDataHandler.collectableArray,
/// in the same order, since the count methods pair entry i of both.
/// </summary>
[System.Serializable]
public class CollectableListData
{
    public CollectableData[] collectableDataArray;

    public CollectableListData()
    {
        collectableDataArray = new CollectableData[CollectablesDataHandler.collectableArray.Length];
        for (int i = 0; i < collectableDataArray.Length; i++)
        {
            collectableDataArray[i] = new CollectableData(CollectablesDataHandler.collectableArray[i].collectableId, false);
        }
    }
}
