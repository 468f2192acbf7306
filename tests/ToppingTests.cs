/*
 * Covers the scene at build index 3, where the cake is frosted, topped and then eaten. Each test
 * loads that scene with a short wait and then drives scripted input through Type. It checks
 * printed lines, sprite names, positions and which objects are active. Coat drags the bag across
 * all ten targets, which finishes one frosting layer.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>Scene4: frost the cake, pick its style and toppings, then eat it, rate it or go home.</summary>
public class ToppingTests : GameTest
{
    // The bag's collider sits 1 right and 2.27 up of its pivot; the ten targets lie across y 0.
    const string Coat = "press WipBag\nmove 2.5 0\nmove -2.5 0\nrelease\n";

    [Fact]
    public void CakeIsFrostedToppedAndEaten()
    {
        Assert.Contains("audio: TopnigM loops", Type("load 3\nwait 0.1"));
        // After a full coat and a one-second wait, the bag loses its Drag1, moves to x 13.66, and
        // the mask children are cleared.
        Assert.Contains("laye completed", Type(Coat + "wait 1"));
        Assert.Equal("Cake3", Get<tk2dSprite>("Cake").spriteName);
        Assert.Equal("Cake3", Get<tk2dSprite>("CakeF").spriteName);
        Assert.Equal(0, Find("MaskSet").transform.childCount);
        Assert.Null(Get<Drag1>("WipBag"));
        Assert.Equal("(13.66, 0.28, -2.00)", Position("WipBag"));
        Assert.False(Get<BoxCollider>("Base").enabled);
        Assert.True(Find("Panel0").activeSelf);
        Assert.Equal("(4.00, -1.50, 1.00)", Position("NextPanel"));

        // After style 5 is picked, a second coat is needed before both cake sprites take the name
        // Cake5, just as Cake3 followed the first coat.
        Type("send Scene4 CakeSelection 5\nwait 1.1\n" + Coat);
        Assert.Equal("Cake5", Get<tk2dSprite>("Cake").spriteName);
        Assert.Equal("Cake5", Get<tk2dSprite>("CakeF").spriteName);

        Type("wait 1\npress NextPanel");
        Assert.True(Find("Panel1").activeSelf);
        Type("send Scene4 Topping1 1\nwait 1\npress NextPanel\nsend Scene4 Topping2 1\nwait 1\npress NextPanel\nsend Scene4 Topping3 1\nwait 1");
        Assert.Equal("(0.00, -1.00, 0.00)", Find("Cookie(Clone)").transform.localPosition.ToString());
        Assert.Equal("TopingSet", Find("Moon(Clone)").transform.parent.name);
        // The tree may land in either of two spots, so the test accepts both.
        Assert.Contains(Position("Tree(Clone)"), new[] { "(-1.00, 1.00, 0.00)", "(0.00, 1.00, 0.00)" });
        Type("press NextPanel\nsend Scene4 ChangeSelection1 2\nwait 1\npress NextPanel\nsend Scene4 ChangeSelection2 3\nwait 1");
        Assert.Contains("sprite p2 alpha 1.00", Type("show p1"));
        Assert.Contains("sprite t3 alpha 1.00", Type("show t1"));
        Assert.Equal("(4.00, -1.50, 1.00)", Position("NextBtn"));

        // Pressing NextBtn prints the ad line and hides Panel5 at once. Eat appears after 1.1
        // seconds and Rate after a further 3 seconds, once NextBtn has moved to x 14.
        Assert.Contains("Unity Ads: ad shown", Type("press NextBtn\nrelease"));
        Assert.False(Find("Panel5").activeSelf);
        Type("wait 1.1");
        Assert.True(Find("Eat").activeSelf);
        Assert.False(Find("Home").activeSelf);
        Type("wait 3");
        Assert.True(Find("Rate").activeSelf);
        Assert.Equal("(14.00, -1.50, 1.00)", Position("NextBtn"));
        InOrder(Type("press Rate"), "open URL https://play.google.com/store/apps/details?id=com.Company.ProductName", "audio: Click1");
        Assert.Contains("audio: Click1", Type("press Eat\nrelease"));
        Assert.Null(Get<Drag1>("Cookie(Clone)"));
        Assert.Null(Get<BoxCollider>("Tree(Clone)"));
        // The first three presses play the eat sound but leave the cake visible. The fourth press
        // hides both the cake and the toppings.
        Assert.Contains("audio: Eat", Type("press Cake\npress Cake\npress Cake"));
        Assert.True(Find("Cake").activeSelf);
        Type("press Cake\nrelease");
        Assert.False(Find("Cake").activeSelf);
        Assert.False(Find("TopingSet").activeSelf);
    }

    [Fact]
    public void NineTargetsDoNotFinishACoatAndAReleasedBagGoesBack()
    {
        // Turning back at -1.9 instead of -2.5 misses one target, so the count stops at nine.
        string printed = Type("load 3\nwait 0.1\npress WipBag\nmove 2.5 0\nmove -1.9 0\nmove 2.5 0");
        Assert.Contains("count9", printed);
        Assert.DoesNotContain("count10", printed);
        Assert.True(Find("MaskSet").transform.childCount > 0);
        Assert.True(GameManager.Instance.maskIsActive);
        Assert.Equal(3, Get<BoxCollider>("WipBag").center.z);
        Type("release");
        // Releasing the bag before the coat is done sends it back to its start and clears the mask
        // flag.
        Assert.Equal("(2.66, 0.19, -2.00)", Position("WipBag"));
        Assert.False(GameManager.Instance.maskIsActive);
        Assert.DoesNotContain("laye completed", Type("wait 1"));
    }

    [Fact]
    public void EatWorksOnceAndHomeGoesToTheTestScreen()
    {
        // NextBtnCallBtns and a 3.1-second wait bring up Eat without any frosting. A second Eat
        // press plays no sound.
        Type("load 3\nwait 0.1\nsend Scene4 NextBtnCallBtns\nwait 3.1\npress Eat\nrelease");
        Assert.DoesNotContain("audio", Type("press Eat\nrelease"));
        Type("press Home\nrelease");
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
    }
}
