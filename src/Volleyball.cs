using UnityEngine;

public class Volleyball : MonoBehaviour
{
    Vector3 servePosition;

    void Awake()
    {
        servePosition = transform.localPosition;
    }

    /// <summary>
    /// Bursts the ball and serves it again from where it started.
    /// </summary>
    public void Explode()
    {
        transform.localPosition = servePosition;
    }
}
