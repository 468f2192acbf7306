/*
 * Drives Scene2 (build index 2) by typed host commands and checks the printed audio and ad lines
 * and the objects' state. The batter is poured by dragging the bowl, then the mould is dragged
 * into the oven, and the Next button leads to build index 3. Further tests check that Escape steps
 * back one build index from 3 down to 0, and that Scene2 starts its MainMenu loop while reloading
 * Scene1 after the menu prints no second Cooking loop line.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>Scene2: the batter goes into the mould, the mould into the oven.</summary>
public class BakingTests : GameTest
{
    [Fact]
    public void BatterIsPouredAndBakedThenTheToppingSceneLoads()
    {
        Assert.Contains("audio: MainMenu loops", Type("load 2\nwait 0.1"));
        Assert.Contains("audio: FlorrPour plays once at volume 0.7", Type("press BowlBake\nmove 2 -0.5\nrelease"));
        Assert.False(Find("Hint").activeSelf);
        Assert.True(Get<ParticleSystem>("BowlParticle").isPlaying);
        Type("wait 4.6");
        // After 4.6 s the bowl's batter layer has shrunk to scale 0 and the mould's layer has
        // grown to scale 1.
        Assert.Equal("(0.00, 0.00, 0.00)", Find("BLayerMix").transform.localScale.ToString());
        Assert.Equal("(1.00, 1.00, 1.00)", Find("MoldLayer").transform.localScale.ToString());
        // The mould has slid in from x -8, where the next test finds it still waiting, to x -2.
        Assert.Equal("(-2.00, -0.89, 0.00)", Position("Mold"));
        Assert.True(Find("Hint").activeSelf);
        InOrder(Type("press Mold\nmove 0.1 0.6\nrelease\nwait 9.5"), "audio: OvenBake", "audio: SceneComplete");
        Assert.Equal("Oven-2", Get<tk2dSprite>("Oven").spriteName);
        Assert.Equal(4, Get<tk2dSprite>("Oven").SortingOrder);
        Assert.Equal(1, Get<tk2dSprite>("MoldLayerB").color.a);
        Assert.Equal("(0.00, -0.57, 0.00)", Position("Mold"));
        Assert.Equal("(4.00, 2.00, 0.00)", Position("NextBtn"));
        InOrder(Type("press NextBtn\nwait 0.1"), "audio: Click2", "AppLovin: interstitial shown", "audio: TopnigM loops");
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void MoldCannotBeDraggedBeforeTheBowlIsEmpty()
    {
        Type("load 2\nwait 0.1\npress BowlBake\nmove 2 -0.5\nrelease\nwait 2");
        Type("press Mold\nmove 0.1 0.6\nrelease");
        // Only 2 s after the pour the bowl is not yet empty, so Mold has no Drag and the press and
        // move leave it at x -8.
        Assert.Null(Get<Drag>("Mold"));
        Assert.Equal("(-8.00, -0.89, 0.00)", Position("Mold"));
    }

    [Fact]
    public void EscapeGoesBackOneBuildIndex()
    {
        // Loads scenes 3, 2 and 1 in turn; Escape must land on 2, 1 and 0.
        for (int scene = 3; scene > 0; scene--)
        {
            Type("load " + scene + "\nwait 0.1\nkey Escape");
            Assert.Equal(scene - 1, SceneManager.GetActiveScene().buildIndex);
        }
    }

    [Fact]
    public void MusicChangesOnlyWhenAnotherClipIsAsked()
    {
        Type("load 1\nwait 0.1");
        Assert.DoesNotContain("audio: Cooking loops", Type("load 0\nload 1\nwait 0.1"));
        Assert.Contains("audio: MainMenu loops", Type("load 2\nwait 0.1"));
    }
}
