/*
 * Drives the game through Example.Frame commands and checks the returned status line or component
 * state. Each test calls Example.BuildScene first, because the scene lives in static fields of
 * Example. Frames returns only the last frame's line, so the earlier frames serve to set up state.
 * Application.quitRequested is static and nothing shown sets it back to false.
 */
using UnityEngine;
using Xunit;

public class GameTests
{
    static string Frames(params string[] commands)
    {
        // With no commands this returns null.
        string line = null;
        foreach (var c in commands) line = Example.Frame(c);
        return line;
    }

    /// <summary>
    /// One frame tilts the board by 1 degree; a negative tilt wraps through 360, since (-1 % 360 +
    /// 360) % 360 = 359, and 7.5 degrees is the limit.
    /// </summary>
    [Theory]
    [InlineData("w", "(1, 0, 0)", "(7.5, 0, 0)")]
    [InlineData("a", "(0, 0, 1)", "(0, 0, 7.5)")]
    [InlineData("s", "(359, 0, 0)", "(352.5, 0, 0)")]
    [InlineData("d", "(0, 0, 359)", "(0, 0, 352.5)")]
    public void TiltingStopsAtTheLimit(string key, string once, string limit)
    {
        Example.BuildScene();
        Assert.StartsWith("board " + once, Frames(key));
        // Together with the frame above this makes nine frames, more than enough to reach the
        // limit if it were not enforced.
        Assert.StartsWith("board " + limit, Frames(key, key, key, key, key, key, key, key));
    }

    [Fact]
    public void BallStaysOnTheBoard()
    {
        Example.BuildScene();
        // The ball placed at height 2 is expected back at 0.5, and the camera trails it at z - 7.
        Assert.Equal("board (0, 0, 0) ball (1, 0.5, 3) camera (0, 4, -7) Punkte: 3", Frames("ball 1 2 3"));
        Assert.Contains("ball (0, 0.46, 5) camera (0, 4, -5)", Frames("ball 0 0.45 5", "plate"));
    }

    [Theory]
    [InlineData("ball 1 -0.8 1", "ball (0, 3, 0)")]
    [InlineData("ball 1 -0.5 1", "ball (1, -0.5, 1)")]
    public void BallFallingOffStartsAgain(string command, string ball)
    {
        Example.BuildScene();
        Assert.Contains(ball, Frames(command));
    }

    [Fact]
    public void ThreeWallsLoseTheGame()
    {
        var sphere = Example.BuildScene();
        Assert.EndsWith("Punkte: 2", Frames("wall"));
        var end = "board (0, 0, 0) ball (0, 0.5, 0) camera (0, 4, -10) Verloren! [new game] [cancel]";
        Assert.Equal(end, Frames("wall", "wall"));
        // After a loss, "win" changes nothing and the points stay at 0.
        Assert.Equal(end, Frames("win"));
        Assert.Equal("Punkte: 0", sphere.pointInfo.text);
        Assert.Equal(Color.red, sphere.resultInfo.color);
        Example.BuildScene();
        // Two walls in each of two frames end the game as well.
        Assert.Equal(end, Frames("wall wall", "wall wall"));
    }

    [Fact]
    public void SevenTargetsWinTheGame()
    {
        var sphere = Example.BuildScene();
        string line = null;
        // Every target moves to a new spot within 0.3 of the centre, always at height 1.55.
        for (int i = 0; i < 7; i++)
        {
            var before = sphere.win.transform.localPosition;
            line = Example.Frame("win");
            var target = sphere.win.transform.localPosition;
            Assert.NotEqual(before, target);
            Assert.InRange(target.x, -0.3f, 0.3f);
            Assert.InRange(target.z, -0.3f, 0.3f);
            Assert.Equal(1.55f, target.y);
        }
        Assert.EndsWith("Gewonnen! [new game] [cancel]", line);
        Assert.Equal(Color.green, sphere.resultInfo.color);
    }

    [Fact]
    public void NewGameStartsAfresh()
    {
        var sphere = Example.BuildScene();
        Frames("d", "ball 1 0.5 3", "win", "wall", "wall", "wall", "wall");
        // The velocity is set by hand so that the next assertion shows "new" clears it.
        sphere.GetComponent<Rigidbody>().velocity = new Vector3(1, 0, 1);
        Assert.Equal("board (0, 0, 0) ball (0, 0.5, 0) camera (0, 4, -10) Punkte: 3", Frames("new"));
        Assert.Equal(new Vector3(0, 0, 0), sphere.GetComponent<Rigidbody>().velocity);
        Assert.Equal(new Vector3(0.2f, 1.55f, -0.2f), sphere.win.transform.localPosition);
    }

    [Fact]
    public void CancelQuitsOnlyAfterTheGame()
    {
        Example.BuildScene();
        // "cancel" is ignored while the cancel button is hidden during play.
        Frames("cancel");
        Assert.False(Application.quitRequested);
        Frames("wall", "wall", "wall", "cancel");
        Assert.True(Application.quitRequested);
    }
}
