/// <summary>
/// One catalogue collectable: its id, the level it sits in, its kind, and the level id named in
/// unlocksLevel.
/// </summary>
public class CollectableInformation
{
    public string collectableId;
    public string levelId;
    public Collectable.CollectableType type;
    public string unlocksLevel;

    public CollectableInformation(string _collectableId, string _levelId, Collectable.CollectableType _type, string _unlocksLevel)
    {
        collectableId = _collectableId;
        levelId = _levelId;
        type = _type;
        unlocksLevel = _unlocksLevel;
    }
}
