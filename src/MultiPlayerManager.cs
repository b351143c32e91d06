/*
 * Keeps the last awakened manager in a static field and gives a sheep's team by that sheep's index
 * in SheepManager's array.
 */
using UnityEngine;

public class MultiPlayerManager : MonoBehaviour
{
    public static MultiPlayerManager instance;

    public enum Team
    {
        Red,
        Blue,
    }

    /// <summary>
    /// One team per entry of SheepManager.instance.sheepArray.
    /// </summary>
    public Team[] sheepTeams;

    void Awake()
    {
        instance = this;
    }

    public Team GetTeamOfSheep(Sheep sheep)
    {
        return sheepTeams[System.Array.IndexOf(SheepManager.instance.sheepArray, sheep)];
    }
}
