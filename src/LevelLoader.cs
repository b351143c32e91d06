using UnityEngine;

public class LevelLoader : MonoBehaviour
{
    public static LevelLoader instance;

    /// <summary>
    /// Catalogue id of the loaded level, e.g. "level_001".
    /// </summary>
    public string levelId;

    void Awake()
    {
        instance = this;
    }
}
