/*
 * Plays Scene1 through typed commands. Drop presses an item, moves the pointer to the world
 * origin, releases it and waits. UpToTheMixer drops the seven items in a fixed order with set
 * waits, then presses the mixer and drags it into place. The tests check the sounds and sprites
 * along the way, that the mixer's completion brings the Next button and then build index 2, that
 * locked items or drops outside the box start nothing, and that the mixer pauses outside its box.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>Scene1: the seven ingredients go into the bowl in order, then the mixer runs.</summary>
public class MixingTests : GameTest
{
    /// <summary>
    /// Drop("Item3", 2.5f) gives "press Item3", "move 0 0", "release" and "wait 2.5", one command a
    /// line.
    /// </summary>
    static string Drop(string item, float wait) => "press " + item + "\nmove 0 0\nrelease\nwait " + wait + "\n";

    /// <summary>Plays the recipe through to the mixer standing ready, and returns what it printed.</summary>
    string UpToTheMixer() =>
        Type("load 1\nwait 3.2\n" + Drop("Item2", 4) + Drop("Item1", 4) + Drop("Item7", 4) + Drop("Item6", 5)
            + Drop("Item3", 2.5f) + Drop("Item4", 1.5f) + Drop("Item5", 5.5f) + "press Mixer\nmove 0.5 1.5");

    [Fact]
    public void RecipeGoesFromTheFlourToTheBakingScene()
    {
        InOrder(UpToTheMixer(), "audio: Cooking loops", "Chartboost: interstitial at Default shown",
            "audio: FlorrPour plays once at volume 1.5", "audio: FlorrPour", "audio: SaltS", "audio: OilS", "audio: EggCrack", "audio: MixerS plays");
        Assert.Equal("Oil", Get<tk2dSprite>("Item6").spriteName);
        Assert.Equal("Egg-Bowl", Get<tk2dSprite>("Item3").spriteName);
        Assert.Equal("Butt-Bowl", Get<tk2dSprite>("Item4").spriteName);
        Assert.True(Get<tk2dSpriteAnimator>("MixA").IsPlaying("Mixer"));
        InOrder(Type("wait 3.2\nrelease\nwait 2"), "complete", "audio: SceneComplete");
        Assert.Equal("(4.00, 2.00, 0.00)", Position("NextBtn"));
        Assert.False(Get<tk2dSpriteAnimator>("MixA").IsPlaying("Mixer"));
        InOrder(Type("press NextBtn\nwait 0.1"), "audio: Click2", "AdMob: interstitial test-interstitial shown", "audio: MainMenu loops");
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void ItemStartsNothingBeforeItIsUnlockedOrOutsideTheBox()
    {
        Type("load 1\nwait 3.2");
        Assert.DoesNotContain("audio", Type("press Item1\nmove 0 0\nrelease\npress Item2\nmove -2.5 2\nmove 3 2\nrelease\nwait 4"));
        // Item1, still locked, is not left at the drop point (0, 0); Item2, dropped outside the
        // box at (3, 2), stays there and keeps its Drag.
        Assert.Equal("(-4.05, -1.54, 0.00)", Position("Item1"));
        Assert.Equal("(3.00, 2.00, 0.00)", Position("Item2"));
        Assert.NotNull(Get<Drag>("Item2"));
    }

    [Fact]
    public void MixerPausesOutsideItsBox()
    {
        UpToTheMixer();
        // Time outside the box does not count: 1 s inside plus 2.2 s inside makes the 3.2 s that
        // the full run waits before completion.
        Assert.DoesNotContain("complete", Type("wait 1\nmove 3 1.5\nwait 4"));
        Assert.Contains("complete", Type("move 0.5 1.5\nwait 2.2"));
    }
}
