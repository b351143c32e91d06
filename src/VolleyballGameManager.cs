using UnityEngine;

public class VolleyballGameManager : MonoBehaviour
{
    public bool gameOver;
    public int pointsToWin = 5;
    public int redScore;
    public int blueScore;

    /// <summary>
    /// The other team gets the point; the game is over once a team reaches pointsToWin.
    /// </summary>
    public void PointScoredAgainst(MultiPlayerManager.Team team)
    {
        if (team == MultiPlayerManager.Team.Red)
        {
            blueScore++;
        }
        else
        {
            redScore++;
        }
        gameOver = redScore >= pointsToWin || blueScore >= pointsToWin;
    }
}
