/// <summary>
/// One level's saved progress, held in public serializable fields.
/// </summary>
[System.Serializable]
public class LevelSaveData
{
    public string id;
    public int stars;
    public float bestTime;
    public int attempts;
    public bool levelCompleted;
    public bool locked;
}
