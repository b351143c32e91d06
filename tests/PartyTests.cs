/*
 * Runs party-mode and credits components frame by frame through GameTest's Frame and Touch.
 * GameTest's half-second deltaTime makes timer and position values exact. The helpers build the
 * sheep, teams and powerups that the tests share.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PartyTests : GameTest
{
    [Fact]
    public void CreditsWaitThenScrollWrapAndRestartFromTheFirstPosition()
    {
        GameObject creditsObject = new GameObject("Credits");
        CreditsScreen credits = creditsObject.AddComponent<CreditsScreen>();
        credits.rectTransform = creditsObject.AddComponent<RectTransform>();
        credits.rectTransform.localPosition = new Vector3(0, 10, 0);
        credits.rectTransform.sizeDelta = new Vector2(0, 10.5f);
        credits.Enable();

        // The first two frames leave y at 10. After that each frame adds 0.25, with a deltaTime of
        // 0.5.
        Frame(credits);
        Frame(credits);
        Assert.Equal(10f, credits.rectTransform.localPosition.y);
        Frame(credits);
        Assert.Equal(10.25f, credits.rectTransform.localPosition.y);
        Frame(credits);
        Assert.Equal(10.5f, credits.rectTransform.localPosition.y);
        // Once y has reached 10.5, the height set in sizeDelta, the next frame wraps it to -300.
        Frame(credits);
        Assert.Equal(-300f, credits.rectTransform.localPosition.y);

        credits.Disable();
        Assert.False(creditsObject.activeSelf);
        // Enable makes the object active again and puts it back at (0, 10, 0), its position before
        // scrolling, not where it had wrapped to.
        credits.Enable();
        Assert.True(creditsObject.activeSelf);
        Assert.Equal(new Vector3(0, 10, 0), credits.rectTransform.localPosition);
    }

    [Fact]
    public void CustomiseToggleShowsTheOverlayOnlyWhileDisabled()
    {
        PartyCustomiseToggleButton toggle = new GameObject("Toggle").AddComponent<PartyCustomiseToggleButton>();
        toggle.disabledImage = new GameObject("Overlay").AddComponent<Image>();
        toggle.SetEnabled(false);
        Assert.True(toggle.disabledImage.gameObject.activeSelf);
        toggle.SetEnabled(true);
        Assert.False(toggle.disabledImage.gameObject.activeSelf);
    }

    /// <summary>
    /// Creates one sheep for each team argument, so teams[i] is sheep[i]'s team, and registers both
    /// arrays on new manager objects.
    /// </summary>
    static Sheep[] SheepOnTeams(params MultiPlayerManager.Team[] teams)
    {
        Sheep[] sheep = new Sheep[teams.Length];
        for (int i = 0; i < sheep.Length; i++)
        {
            sheep[i] = new GameObject("Sheep " + i).AddComponent<Sheep>();
        }
        new GameObject("Sheep Manager").AddComponent<SheepManager>().sheepArray = sheep;
        new GameObject("Multiplayer Manager").AddComponent<MultiPlayerManager>().sheepTeams = teams;
        return sheep;
    }

    static Powerup PowerupOf(Powerup.PowerupType type)
    {
        Powerup powerup = new GameObject("Powerup").AddComponent<Powerup>();
        powerup.type = type;
        // A duration of 4 lets timers be checked exactly: one 0.5 s frame takes 4 down to 3.5.
        powerup.duration = 4;
        return powerup;
    }

    [Fact]
    public void PowerupsGiveTheirEffectToTheToucherAndAreGoneAfterTheNextUpdate()
    {
        Sheep[] sheep = SheepOnTeams(MultiPlayerManager.Team.Red, MultiPlayerManager.Team.Red, MultiPlayerManager.Team.Blue);
        Touch(PowerupOf(Powerup.PowerupType.MegaJump), sheep[0].gameObject);
        Touch(PowerupOf(Powerup.PowerupType.SpeedBoost), sheep[0].gameObject);
        Touch(PowerupOf(Powerup.PowerupType.Grow), sheep[0].gameObject);
        Assert.Equal(new[] { 4f, 4f, 4f }, new[] { sheep[0].megaJumpTimer, sheep[0].speedBoostTimer, sheep[0].growTimer });
        Frame(sheep[0]);
        Assert.Equal(3.5f, sheep[0].megaJumpTimer);

        Powerup lightning = PowerupOf(Powerup.PowerupType.Lightning);
        // Lightning touched by sheep 0, on Red, stuns only sheep 2, on Blue. The toucher and its
        // teammate are not stunned.
        Touch(lightning, sheep[0].gameObject);
        Assert.Equal(new[] { 0f, 0f, sheep[2].lightningDuration }, new[] { sheep[0].stunTimer, sheep[1].stunTimer, sheep[2].stunTimer });
        // Unity's bool conversion shows whether the powerup still exists: it survives the touch
        // and is gone after its next Update.
        Assert.True(lightning);
        Frame(lightning);
        Assert.False(lightning);

        Powerup hidden = PowerupOf(Powerup.PowerupType.Grow);
        // A destroy asked for while inactive has to wait: the inactive Update leaves the powerup
        // alive, and the first Update after it is reactivated removes it.
        hidden.DestroyObject();
        hidden.SetActive(false);
        Assert.False(hidden.IsActive());
        Frame(hidden);
        Assert.True(hidden);
        hidden.SetActive(true);
        Frame(hidden);
        Assert.False(hidden);
    }

    [Fact]
    public void RandomiseTypeNeverRepeatsThePreviousType()
    {
        Powerup powerup = PowerupOf(Powerup.PowerupType.MegaJump);
        Powerup.PowerupType previous = powerup.type;
        // Each of forty rounds feeds the last result back in and checks that the new type differs
        // from it and is stored in type.
        for (int i = 0; i < 40; i++)
        {
            Powerup.PowerupType next = powerup.RandomiseType(previous);
            Assert.NotEqual(previous, next);
            Assert.Equal(next, powerup.type);
            previous = next;
        }
    }

    [Fact]
    public void BallOnAFloorExplodesAndScoresAgainstItsTeamUntilGameOver()
    {
        VolleyballGameManager game = new GameObject("Game").AddComponent<VolleyballGameManager>();
        game.pointsToWin = 2;
        VolleyballFloor redFloor = new GameObject("Red Floor").AddComponent<VolleyballFloor>();
        redFloor.SetUpFloor(game, MultiPlayerManager.Team.Red);
        VolleyballFloor blueFloor = new GameObject("Blue Floor").AddComponent<VolleyballFloor>();
        blueFloor.SetUpFloor(game, MultiPlayerManager.Team.Blue);
        GameObject ball = new GameObject("Ball");
        // The ball is placed at (0, 10, 0) before Volleyball is added and moved away later. That
        // is the point it is reset to after a score.
        ball.transform.localPosition = new Vector3(0, 10, 0);
        ball.AddComponent<Volleyball>();
        GameObject ballPart = new GameObject("Ball Part");
        ballPart.transform.parent = ball.transform;

        ball.transform.localPosition = new Vector3(3, 0, 0);
        // A child of the ball counts as the ball: its touch on the red floor scores for blue and
        // sends the ball back to (0, 10, 0).
        Touch(redFloor, ballPart);
        Assert.Equal(new Vector3(0, 10, 0), ball.transform.localPosition);
        Assert.Equal(new[] { 0, 1 }, new[] { game.redScore, game.blueScore });

        // Neither touch scores, because the blue goal is disabled and the object on the red floor
        // is not the ball.
        blueFloor.DisableGoal();
        Touch(blueFloor, ball);
        Touch(redFloor, new GameObject("Sheep"));
        Assert.Equal(new[] { 0, 1 }, new[] { game.redScore, game.blueScore });

        // Blue's second point reaches pointsToWin of 2 and ends the game. A further touch adds
        // nothing, and the ball ends inactive.
        Touch(redFloor, ball);
        Assert.True(game.gameOver);
        Touch(redFloor, ball);
        Assert.Equal(new[] { 0, 2 }, new[] { game.redScore, game.blueScore });
        Assert.False(ball.activeSelf);
    }
}
