/*
 * Checks the treat scene, where a costume and a candy are chosen for each kid in turn and NextFun
 * scrolls the background to the next kid. Treat builds five kid and candy slots with three sprites
 * each, the two panels and the background positions in _X, and keeps them in fields for the tests.
 */
using UnityEngine;
using Xunit;

public class TreatTests : SceneTest
{
    GameObject treat, next, bg, kidPanel, candyPanel, a, characters;
    treatScene scene;

    void Treat()
    {
        treat = Make("treat");
        scene = treat.AddComponent<treatScene>();
        scene._myChar = new GameObject[5];
        scene._myCan = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            // Every kid and candy slot begins with its renderer off, so an enabled renderer shows
            // that a choice was made.
            Active(scene._myChar[i] = Make("kid" + i)).AddComponent<SpriteRenderer>().enabled = false;
            Active(scene._myCan[i] = Make("candy" + i)).AddComponent<SpriteRenderer>().enabled = false;
        }
        scene._myCharSprite = Sprites(3);
        scene._myCandprite = Sprites(3);
        scene.next = next = Active(Make("next"));
        next.AddComponent<UnityEngine.UI.Button>().enabled = false;
        scene.bg = bg = Active(Make("bg"));
        scene._X = new float[] { 0, -10, -20, -30, -40 };
        scene._kidPanel = kidPanel = Make("kidPanel");
        scene._canPanel = candyPanel = Make("candyPanel");
        scene._a = a = Active(Make("a", -2.36f, 0));
        scene._b = Active(Make("b", -6, 0));
        scene.characters = characters = Active(Make("characters"));
        scene._panel2 = Make("panel2");
        Active(treat);
        Host.Frame();
    }

    [Fact]
    public void ThePanelsSwitchAndNextIsEnabledOnlyAfterACostumeAndACandy()
    {
        Treat();
        Tap(treat, "selectChar_Cand", 1);
        Assert.True(kidPanel.activeSelf);
        Assert.False(candyPanel.activeSelf);
        Tap(treat, "selectChar_Cand", 2);
        Assert.False(kidPanel.activeSelf);
        Assert.True(candyPanel.activeSelf);

        // A candy alone leaves next disabled; both a costume and a candy for the current kid are
        // needed, and after NextFun the requirement starts over.
        Tap(treat, "_ChangeCand", 1);
        Assert.False(next.GetComponent<UnityEngine.UI.Button>().enabled);
        Tap(treat, "_ChangeChar", 2);
        // The first kid uses slot 1 of _myChar and _myCan.
        Assert.Same(scene._myCharSprite[2], scene._myChar[1].GetComponent<SpriteRenderer>().sprite);
        Assert.True(scene._myChar[1].GetComponent<SpriteRenderer>().enabled);
        Assert.False(next.GetComponent<UnityEngine.UI.Button>().enabled);
        Tap(treat, "_ChangeCand", 0);
        Assert.Same(scene._myCandprite[0], scene._myCan[1].GetComponent<SpriteRenderer>().sprite);
        Assert.True(next.GetComponent<UnityEngine.UI.Button>().enabled);

        Tap(treat, "NextFun");
        Host.Run(1.5f);
        Tap(treat, "_ChangeCand", 2);
        Assert.False(next.GetComponent<UnityEngine.UI.Button>().enabled);
    }

    [Fact]
    public void NextTakesTheBackgroundToTheNextKidAndAfterTheFourthLoadsLevelFour()
    {
        Treat();
        // The scene starts on kid 1, so the first NextFun moves bg to _X[2] = -20, then -30 and
        // -40; the fourth tap loads level 4 at once.
        for (int kid = 2; kid <= 4; kid++)
        {
            Tap(treat, "NextFun");
            // characters is hidden during the 1.5 s move and shown again on arrival, with a back
            // at x = -2.36.
            Assert.False(characters.activeSelf);
            Host.Run(1.5f);
            Assert.Equal(scene._X[kid], bg.transform.position.x);
            Assert.Equal(-2.36f, a.transform.position.x);
            Assert.True(characters.activeSelf);
            Assert.Equal(0, Application.loadedLevel);
        }
        Tap(treat, "NextFun");
        Assert.Equal(4, Application.loadedLevel);
    }
}
