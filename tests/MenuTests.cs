/*
 * Checks the test screen's timed motions by typing waits and reading the printed show lines, the
 * Glow sprite's alpha and positions. It also checks that the host answers a bad command, name,
 * method or number with one line each and keeps running the later lines.
 */
using UnityEngine;
using Xunit;

/// <summary>The test screen's motions, and the host's commands.</summary>
public class MenuTests : GameTest
{
    [Fact]
    public void SpinnerTurnsFiftyDegreesASecond()
    {
        // 1 s at fifty degrees a second gives 50.00.
        Assert.Contains("Spinner: position (0.00, 0.00, 0.00) scale (1.00, 1.00, 1.00) rotation 50.00 active True", Type("wait 1\nshow Spinner"));
    }

    [Fact]
    public void SwingGoesFromTheOppositeAngleToRotationValueAndBack()
    {
        // At 0.5 s the swing is at -20 and at 1 s at +20, so it covers 40 degrees per half second;
        // 0.2 s later it has come back 16 degrees, to 4.
        Assert.Contains("rotation -20.00", Type("wait 0.5\nshow Swing"));
        Assert.Contains("rotation 20.00", Type("wait 0.5\nshow Swing"));
        Assert.Contains("rotation 4.00", Type("wait 0.2\nshow Swing"));
    }

    [Fact]
    public void GlowFadesDownToMinThenBackUp()
    {
        Type("wait 0.5");
        Assert.InRange(Get<tk2dSprite>("Glow").color.a, 0.52f, 0.55f);
        Type("wait 0.5");
        Assert.InRange(Get<tk2dSprite>("Glow").color.a, 0.54f, 0.57f);
    }

    [Fact]
    public void ContentPaneShiftsSideways()
    {
        Find("Content").transform.position = new Vector3(1, 2, 3);
        // Only x moves, by the argument: 1 + 2.5 = 3.5, then 3.5 - 4 = -0.5.
        Type("send Content MoveContentPane 2.5");
        Assert.Equal("(3.50, 2.00, 3.00)", Position("Content"));
        Type("send Content MoveContentPane -4");
        Assert.Equal("(-0.50, 2.00, 3.00)", Position("Content"));
    }

    [Fact]
    public void UnknownCommandsAndNamesSayOneLineAndPlayGoesOn()
    {
        string printed = Type("jump\nshow Nobody\nsend Content Fly\nwait x\nwait 1\nshow Spinner");
        InOrder(printed, "unknown command: jump", "no object named Nobody", "no method Fly on Content", "cannot read: wait x", "rotation 50.00");
    }
}
