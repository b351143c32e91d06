/// <summary>
/// Per-level counts of socks, cakes and bonuses, each as how many the level holds and how many were
/// collected, given to the constructor in that order.
/// </summary>
public class LevelCollectables
{
    public int maxSocks;
    public int collectedSocks;
    public int maxCakes;
    public int collectedCakes;
    public int maxBonuses;
    public int collectedBonuses;

    public LevelCollectables(int _maxSocks, int _collectedSocks, int _maxCakes, int _collectedCakes, int _maxBonuses, int _collectedBonuses)
    {
        maxSocks = _maxSocks;
        collectedSocks = _collectedSocks;
        maxCakes = _maxCakes;
        collectedCakes = _collectedCakes;
        maxBonuses = _maxBonuses;
        collectedBonuses = _collectedBonuses;
    }
}
