using UnityEngine;

public class Sheep : MonoBehaviour
{
    /// <summary>
    /// How long a lightning strike stuns the sheep, in seconds.
    /// </summary>
    public float lightningDuration = 2.0f;

    // Seconds left of each effect; 0 when it is not on.
    public float megaJumpTimer;
    public float speedBoostTimer;
    public float growTimer;
    public float stunTimer;

    public void MegaJump(float duration)
    {
        megaJumpTimer = duration;
    }

    public void SpeedBoost(float duration)
    {
        speedBoostTimer = duration;
    }

    public void Grow(float duration)
    {
        growTimer = duration;
    }

    public void Lightning()
    {
        stunTimer = lightningDuration;
    }

    void Update()
    {
        megaJumpTimer = CountDown(megaJumpTimer);
        speedBoostTimer = CountDown(speedBoostTimer);
        growTimer = CountDown(growTimer);
        stunTimer = CountDown(stunTimer);
    }

    float CountDown(float timer)
    {
        return timer > Time.deltaTime ? timer - Time.deltaTime : 0;
    }
}
