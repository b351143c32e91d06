/*
 * Holds one serializable id string paired with a collected flag.
 */
using UnityEngine;

[System.Serializable]
public class CollectableData {
    public string id;
    public bool collected;

    public CollectableData(string _id, bool _collected) {
        id = _id;
        collected = _collected;
    }
}
