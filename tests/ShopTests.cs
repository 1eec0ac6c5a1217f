/*
 * Checks the shop scene: trolley contents, background scrolling, level buttons, items tapped into
 * the trolley, items dragged as copies into a box, and the two generic drag scripts. Shop and
 * Necklaces build their scenes and keep the built objects in fields the tests then read. Necklaces
 * sets Drag_Item to a single downward swipe direction, which the swipe theory overrides before
 * pressing.
 */
using UnityEngine;
using Xunit;

public class ShopTests : SceneTest
{
    GameObject trolley, shop, bg;

    void Shop()
    {
        // Four children; after the first frame child 0 must stay hidden and exactly one of
        // children 1 to 3 must be shown.
        trolley = Make("trolly", 3, -2);
        for (int i = 0; i < 4; i++) Make("item" + i, 0, 0, trolley);
        Active(trolley);
        shop = Make("shop");
        shop.AddComponent<shopingScene>().bg = bg = Active(Make("bg"));
        Active(shop);
        Host.Frame();
    }

    [Fact]
    public void OneTrolleyItemShowsAndTheBackgroundMovesStopsAndGoesOn()
    {
        Shop();
        Assert.False(trolley.transform.GetChild(0).gameObject.activeSelf);
        Assert.Single(new[] { 1, 2, 3 }, i => trolley.transform.GetChild(i).gameObject.activeSelf);

        Tap(shop, "gotofowrdard");
        Host.Run(4);
        // -41.5 is reached within four seconds and held, as the second forward run ends at the
        // same value; stopBg after two seconds back leaves bg between -25 and -15, and it stays
        // there.
        Assert.Equal(-41.5f, bg.transform.position.x);
        Tap(shop, "gotoBackword");
        Host.Run(2);
        Tap(shop, "stopBg");
        float x = bg.transform.position.x;
        Assert.InRange(x, -25, -15);
        Host.Run(1);
        Assert.Equal(x, bg.transform.position.x);
        Tap(shop, "gotofowrdard");
        Host.Run(4);
        Assert.Equal(-41.5f, bg.transform.position.x);
    }

    [Theory]
    [InlineData("goNext", 7)]
    [InlineData("goToHome", 1)]
    public void ShopButtonsLoadTheirLevel(string message, int level)
    {
        Shop();
        Tap(shop, message);
        Assert.Equal(level, Application.loadedLevel);
    }

    [Fact]
    public void ATapPutsTheItemIntoTheTrolleyOnce()
    {
        Shop();
        // The item has no message target; functionClicking handles the click and, about a second
        // later, the item is parented to the trolley, shrunk to 0.4 and sorted at 21.
        GameObject item = Button("candy", -3, 1, null, "OnClickFuntion");
        item.AddComponent<SpriteRenderer>();
        item.AddComponent<functionClicking>();
        Click(Active(item));
        Host.Run(1.1f);
        Assert.Same(trolley.transform, item.transform.parent);
        Assert.Equal(21, item.GetComponent<SpriteRenderer>().sortingOrder);
        Assert.Equal(new Vector3(0.4f, 0.4f, 1), item.transform.localScale);
        Assert.InRange(item.transform.localPosition.x, -0.14f, 0.57f);
        Assert.InRange(item.transform.localPosition.y, -0.4f, -0.11f);
        Assert.False(item.GetComponent<tk2dButton>().enabled);
        // With its tk2dButton off, a second click leaves the particle count at one.
        Click(item);
        Assert.Equal(1, part.plays);
    }

    GameObject holder, prefab;
    Drag_Item drag;

    /// <summary>
    /// holder starts with one child, old, so the child count after a drop shows whether the copy
    /// replaced it.
    /// </summary>
    void Necklaces(string tag)
    {
        holder = Active(Make("neck", 0, -1));
        Active(Make("old", 0, 0, holder));
        prefab = Active(Make("necklace"));
        prefab.tag = tag;
        prefab.AddComponent<SpriteRenderer>();
        GameObject list = Active(Make("list"));
        GameObject item = Make("item", 0, 3, list);
        item.AddComponent<BoxCollider2D>();
        drag = item.AddComponent<Drag_Item>();
        drag.down = true;
        drag.preFabInst = prefab;
        drag.scl = new Vector3(0.5f, 0.5f, 1);
        drag.srct = list.AddComponent<UnityEngine.UI.ScrollRect>();
        drag.obj = holder;
        drag.pos = new Vector3(0.1f, 0.2f, 0);
        drag.i_layer = 5;
        drag.xG = -2;
        drag.xL = 2;
        drag.yG = -3;
        drag.yL = 0;
        drag.particl = part;
        Active(item);
        Host.Frame();
    }

    [Fact]
    public void ALongSwipeMakesACopyThatFollowsAndFitsIntoTheBox()
    {
        Necklaces("neclas");
        // The press starts on the item at (0, 3); a two-unit pull to y = 1 is not enough, while
        // three units to y = 0 makes the copy.
        Press(0, 3);
        Point(0, 1);
        Host.Frame();
        Assert.Null(drag.move);
        Point(0, 0);
        Host.Frame();
        GameObject copy = drag.move;
        Assert.Equal(new Vector3(0.5f, 0.5f, 1), copy.transform.localScale);
        Point(0.5f, -2);
        Host.Frame();
        AssertNear(new Vector3(0.5f, -2, 0), copy.transform.position);
        Assert.False(drag.srct.enabled);
        Release();
        // A fitting drop leaves holder with only the copy, at pos, in sorting order i_layer, plays
        // the particle once and turns the ScrollRect back on after it was off during the drag.
        Assert.Equal(1, holder.transform.childCount);
        Assert.Same(holder.transform, copy.transform.parent);
        Assert.Equal(new Vector3(0.1f, 0.2f, 0), copy.transform.localPosition);
        Assert.Equal(5, copy.GetComponent<SpriteRenderer>().sortingOrder);
        Assert.Equal(1, part.plays);
        Assert.True(drag.srct.enabled);
    }

    [Theory]
    [InlineData(0, 1)]
    [InlineData(-1, 0)]
    [InlineData(1, 0)]
    public void OnlyALongStraightSwipeInTheItemsDirectionMakesACopy(float dx, float dy)
    {
        Necklaces("neclas");
        drag.down = false;
        drag.up = dy > 0;
        drag.left = dx < 0;
        drag.right = dx > 0;
        Press(0, 3);
        Point(dx, 3 + dy);
        Host.Frame();
        // Each row first moves one unit the right way, then to a point five units along both axes,
        // which is not straight; only the straight point 5 * (dx, dy) from the start makes a copy.
        // For dx = -1, dy = 0 the off point is (-5, -2) and the straight one is (-5, 3).
        Point(5 * (dx + dy), 3 + 5 * (dx + dy));
        Host.Frame();
        Assert.Null(drag.move);
        Point(5 * dx, 3 + 5 * dy);
        Host.Frame();
        Assert.NotNull(drag.move);
    }

    [Theory]
    [InlineData("neclas", 3)]
    [InlineData("bead", -1)]
    public void AnyOtherDropFallsAwayAndIsGoneAfterASecond(string tag, float x)
    {
        Necklaces(tag);
        Press(0, 3);
        Point(0, 0);
        Host.Frame();
        GameObject copy = drag.move;
        Point(x, -1);
        Host.Frame();
        Release();
        // A falling copy gets a Rigidbody and a 0.3 scale, old stays in holder, and the clone,
        // named by Instantiate, is gone somewhere between 0.9 and 1.1 s.
        Assert.NotNull(copy.GetComponent<Rigidbody>());
        Assert.Equal(new Vector3(0.3f, 0.3f, 0), copy.transform.localScale);
        Assert.Equal("old", holder.transform.GetChild(0).name);
        Host.Run(0.9f);
        Assert.NotNull(GameObject.Find("necklace(Clone)"));
        Host.Run(0.2f);
        Assert.Null(GameObject.Find("necklace(Clone)"));
    }

    [Fact]
    public void DraggingFollowsThePointerAndReleasePutsTheObjectBack()
    {
        int down = 0, move = 0, up = 0;
        Drag1 drag1 = Make("drag1", 1, 1).AddComponent<Drag1>();
        drag1.ActionDownEvent += () => down++;
        drag1.ActionMoveEvent += () => move++;
        drag1.ActionUpEvent += () => up++;
        Drag dragged = Make("drag", -2, 0).AddComponent<Drag>();
        dragged.ActionDownEvent += () => down++;
        dragged.ActionUpEvent += () => up++;
        Active(drag1.gameObject);
        Active(dragged.gameObject);

        Press(1, 1);
        Point(2, 0);
        Host.Frame();
        AssertNear(new Vector3(2, 0, 0), drag1.transform.position);
        Release();
        Assert.Equal(new Vector3(1, 1, 0), drag1.transform.position);

        Press(-2, 0);
        // The object is moved away by hand mid-press; release still returns it to where it
        // started.
        dragged.transform.position = new Vector3(3, 3, 0);
        Release();
        Assert.Equal(new Vector3(-2, 0, 0), dragged.transform.position);
        // Drag has no move handler here, so move counts only drag1's one frame of motion.
        Assert.Equal(new[] { 2, 1, 2 }, new[] { down, move, up });
    }
}
