/*
 * Holds only an enum of the kinds a collectable can be.
 */
using UnityEngine;

public class Collectable : MonoBehaviour
{
    public enum CollectableType
    {
        Sock,
        Cake,
        Bonus,
        Secret,
    }
}
