using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Swiping an item out of the scroll list makes a copy that follows the pointer.</summary>
public class ScrollTests : GameTest
{
    static int Copies(string name) => Engine.Objects.Count(o => o.name == name);

    [Fact]
    public void SwipeDownOffTheItemMakesACopyThatFollowsThePointer()
    {
        Assert.Contains("down swipe", Type("wait 0.1\npress ListItem\nmove 0 -1"));
        Assert.Equal("(0.00, -1.00, 0.00)", Position("ItemCopy(Clone)"));
        Assert.False(Get<ScrollRect>("List").enabled);
        Type("move 1 -2\nrelease\nmove 3 3");
        Assert.Equal("(1.00, -2.00, 0.00)", Position("ItemCopy(Clone)"));
        Assert.True(Get<ScrollRect>("List").enabled);
    }

    [Fact]
    public void OnlyALongEnoughSwipeFromTheItemInAnEnabledDirectionMakesOneCopy()
    {
        // A quarter of the screen's height is 2.5 world units.
        Type("wait 0.1");
        Assert.Empty(Type("press ListItem\nmove 0 0\nrelease"));
        // The item's only enabled direction is down.
        Assert.Empty(Type("press ListItem\nmove 4 2\nrelease"));
        // The swipe did not start on the item.
        Assert.Empty(Type("press Spinner\nmove 0 -3\nrelease"));
        Assert.Equal(0, Copies("ItemCopy(Clone)"));
        Type("press ListItem\nmove 0 -1\nmove 0 -3\nmove 1 -3\nrelease");
        Assert.Equal(1, Copies("ItemCopy(Clone)"));
    }

    [Fact]
    public void ModuleButtonSwipesByDirection()
    {
        Assert.Contains("down swipe", Type("move 0 0\nsend Module ButtonDown\nmove 0.5 -2\nsend Module ButtonDrag"));
        Type("move 1 -3\nsend Module ButtonDrag\nmove 0 -4\nsend Module ButtonDrag");
        Assert.Equal(1, Copies("ModuleCopy(Clone)"));
        Assert.Equal("(0.00, -4.00, 0.00)", Position("ModuleCopy(Clone)"));
        Assert.Contains("left swipe 0", Type("send Module ButtonDown\nmove -3 -4.5\nsend Module ButtonDrag"));
        Assert.Contains("right swipe", Type("move 3 -4\nsend Module ButtonDrag"));
        Assert.Contains("Move item Select", Type("send Module MovebtnSelect"));
    }
}
