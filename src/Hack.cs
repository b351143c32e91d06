/// <summary>
/// A serializable holder for one on/off flag.
/// </summary>
[System.Serializable]
public class Hack
{
    public bool active;
}
