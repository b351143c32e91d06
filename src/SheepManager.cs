/*
 * Holds the sheep array that others reach through the static instance.
 */
using UnityEngine;

public class SheepManager : MonoBehaviour
{
    public static SheepManager instance;

    public Sheep[] sheepArray;

    void Awake()
    {
        instance = this;
    }
}
