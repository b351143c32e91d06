/// <summary>
/// Everything is on for a new player.
/// </summary>
[System.Serializable]
public class SettingsData
{
    public bool musicEnabled = true;
    public bool sfxEnabled = true;
    public bool rumbleEnabled = true;
    public bool screenShakeEnabled = true;
}
