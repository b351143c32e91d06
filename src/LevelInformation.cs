/// <summary>
/// One catalogue entry. The three times are in frames (seconds times 30), with
/// devTime &lt;= briskTime &lt;= parTime.
/// </summary>
public class LevelInformation
{
    public string id;
    public string episode;
    public int levelNum;
    public int levelsInEpisode;
    public int parTime;
    public int briskTime;
    public int devTime;
    public bool isBonus;

    public LevelInformation(string _id, string _episode, int _levelNum, int _levelsInEpisode, int _parTime, int _briskTime, int _devTime, bool _isBonus)
    {
        id = _id;
        episode = _episode;
        levelNum = _levelNum;
        levelsInEpisode = _levelsInEpisode;
        parTime = _parTime;
        briskTime = _briskTime;
        devTime = _devTime;
        isBonus = _isBonus;
    }
}
