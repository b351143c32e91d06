/*
 * Scores against the floor's team when a Volleyball lands on it: the ball explodes, then a point
 * is awarded unless the game is over, in which case the ball is hidden instead. SetUpFloor must
 * run before any collision.
 */
using UnityEngine;

public class VolleyballFloor : MonoBehaviour 
{
	VolleyballGameManager volleyballGameManager;

    MultiPlayerManager.Team teamColour;

    bool active = true;

	public void SetUpFloor (VolleyballGameManager manager, MultiPlayerManager.Team _teamColour)
	{
		volleyballGameManager = manager;
        teamColour = _teamColour;
	}
		
	/// <summary>
	/// Once disabled, every later collision is ignored.
	/// </summary>
	public void DisableGoal()
	{
        active = false;
	}

	void OnCollisionEnter2D (Collision2D other)
	{
        if (active)
        {
            // Searching parents lets a hit on a child collider still find the ball.
            Volleyball volleyball = other.gameObject.GetComponentInParent<Volleyball> ();

            if (volleyball)
            {
                volleyball.Explode ();

                if (!volleyballGameManager.gameOver)
                {
                    volleyballGameManager.PointScoredAgainst (teamColour);
                }
                else
                {
                    volleyball.gameObject.SetActive (false);
                }
            }
        }
	}
}
