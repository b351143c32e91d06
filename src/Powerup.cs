/*
 * Acts as a pickup that gives a colliding Sheep one of four effects for `duration` and then
 * removes itself. `RandomiseType` picks the effect, and a collision reads it. The collision and
 * `DestroyObject` only set `destroyTag`, and the next `Update` destroys the object.
 */
using UnityEngine;

public class Powerup : MonoBehaviour
{
    public enum PowerupType
    {
        MegaJump,
        SpeedBoost,
        Grow,
        Lightning,
    }
    public PowerupType type;
    public float duration;
    /// <summary>
    /// Once set, it blocks further effects, and the following `Update` destroys the object.
    /// </summary>
    bool destroyTag = false;

    public bool IsActive()
    {
        return gameObject.activeSelf;
    }

    public void SetActive(bool activeState)
    {
        gameObject.SetActive(activeState);
    }

    public void DestroyObject()
    {
        destroyTag = true;
    }

    /// <summary>
    /// This rerolls until the result differs from `previousType`. The integer `Random.Range(0, 4)`
    /// yields 0 to 3. For example, with previous Grow, a roll of 2 repeats the loop and a roll of 0
    /// gives MegaJump. The result is stored in `type`, so later collisions apply it.
    /// </summary>
    public PowerupType RandomiseType(PowerupType previousType)
    {
        PowerupType randomType = PowerupType.MegaJump;
        do
        {
            switch (Random.Range(0, 4))
            {
                case 0:
                    randomType = PowerupType.MegaJump;
                    break;
                case 1:
                    randomType = PowerupType.SpeedBoost;
                    break;
                case 2:
                    randomType = PowerupType.Grow;
                    break;
                case 3:
                    randomType = PowerupType.Lightning;
                    break;
            }
        } while (randomType == previousType);
        type = randomType;
        return randomType;
    }

    /// <summary>
    /// Colliders without a Sheep component are ignored, as are any collisions once `destroyTag` is
    /// set.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D other)
    {
        Sheep sheep = other.gameObject.GetComponent<Sheep>();
        if (sheep != null && !destroyTag)
        {
            switch (type)
            {
                case PowerupType.MegaJump:
                    sheep.MegaJump(duration);
                    break;
                case PowerupType.SpeedBoost:
                    sheep.SpeedBoost(duration);
                    break;
                case PowerupType.Grow:
                    sheep.Grow(duration);
                    break;
                case PowerupType.Lightning:
                    // Lightning strikes each other sheep in `sheepArray` whose team differs from
                    // the collector's team. The collector itself is never struck.
                    MultiPlayerManager.Team sheepTeam = MultiPlayerManager.instance.GetTeamOfSheep(sheep);
                    foreach (Sheep otherSheep in SheepManager.instance.sheepArray)
                    {
                        if (otherSheep != sheep && sheepTeam != MultiPlayerManager.instance.GetTeamOfSheep(otherSheep))
                        {
                            otherSheep.Lightning();
                        }
                    }
                    break;
            }
            // Only the first touch grants the effect; later touches before the next Update see
            // destroyTag and do nothing.
            destroyTag = true;
        }

    }

    private void Update()
    {
        // Destruction is deferred to here rather than done inside the collision or `DestroyObject`
        // call.
        if (destroyTag)
        {
            Destroy(gameObject);
        }
    }
}
