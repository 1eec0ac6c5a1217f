/*
 * Checks the trick scenes: costume choice, a panel that jumps aside, the two-pumpkin guess and the
 * aim-and-release throw. Trick and Aim each build their scene into shared fields and run one frame
 * before the test acts; the guess test rebuilds with NewScene every round because the outcome is
 * random. Degrees turns the aim's rotation into an angle for checking the swing limits.
 */
using UnityEngine;
using Xunit;

public class TrickTests : SceneTest
{
    [Fact]
    public void TheChosenCostumeIsShownNextAndTheNextButtonJumpsInOnce()
    {
        GameObject costumes = Make("costumes");
        costumeselection selection = costumes.AddComponent<costumeselection>();
        selection._next = Active(Make("next", -5, -3));
        Active(costumes);
        // Picking costume 2 moves _next to (2.51, 3.06) within 1.1 s; after it is put back,
        // picking costume 1 leaves it where it is.
        Click(Active(Button("costume2", -3, 0, costumes, "selectCostume", 2)));
        Host.Run(1.1f);
        Assert.Equal(new Vector3(2.51f, 3.06f, 0), selection._next.transform.position);
        selection._next.transform.position = new Vector3(-5, -3, 0);
        Tap(costumes, "selectCostume", 1);
        Host.Run(1.1f);
        Assert.Equal(new Vector3(-5, -3, 0), selection._next.transform.position);
        Tap(costumes, "gotonext");
        Assert.Equal(4, Application.loadedLevel);

        GameObject kid = Make("kid");
        for (int i = 0; i < 3; i++) Make("costume" + i, 0, 0, kid);
        // A kid built after the choice shows child 1, the costume picked last above, and hides
        // child 0.
        kid.AddComponent<randomCharacterActive>();
        Active(kid);
        Assert.False(kid.transform.GetChild(0).gameObject.activeSelf);
        Assert.True(kid.transform.GetChild(1).gameObject.activeSelf);
    }

    [Fact]
    public void MovePanelJumpsThePanelAside()
    {
        GameObject panel = Make("panel", 0, 0, Active(Make("menu", 3, 3)));
        panel.AddComponent<movepanel>();
        // The panel's localPosition is asserted, not its world position, since its parent sits at
        // (3, 3).
        Tap(Active(panel), "_move");
        Host.Run(1.1f);
        Assert.Equal(new Vector3(-20, 0, 1), panel.transform.localPosition);
    }

    GameObject trick, pumpkin1, pumpkin2, nextTrick, next, winPanel, losePanel;
    Sprite[] sprites = Sprites(15);

    void Trick()
    {
        trick = Make("trick");
        trikScene scene = trick.AddComponent<trikScene>();
        // Pumpkin reads the trick field, so trick must be made before the two pumpkins.
        scene._btn1 = pumpkin1 = Pumpkin(-2);
        scene._btn2 = pumpkin2 = Pumpkin(2);
        scene._Open = sprites[13];
        scene.emptysprite = sprites[14];
        // Of the 15 sprites, 0 to 12 are kid sprites, 13 the open pumpkin and 14 the empty one.
        scene._KidSprite = sprites[..13];
        scene._nextTrick = nextTrick = Make("nextTrick");
        scene.nxt = next = Active(Button("next", 0, -3, trick, "nextfun"));
        // One AudioSource serves both win sounds and the loss sound.
        scene._win1 = scene._win2 = scene._lose = trick.AddComponent<AudioSource>();
        scene._winP = winPanel = Make("win");
        scene._loseP = losePanel = Make("lose");
        Active(trick);
        Host.Frame();
    }

    GameObject Pumpkin(float x)
    {
        // The left pumpkin sends value 1 and the right value 2; its kid child starts hidden.
        GameObject pumpkin = Active(Button("pumpkin", x, 0, trick, "clickToCheckPupmkin", x < 0 ? 1 : 2));
        pumpkin.AddComponent<SpriteRenderer>();
        Active(Make("kid", 0, 0, pumpkin)).AddComponent<SpriteRenderer>().enabled = false;
        return pumpkin;
    }

    [Fact]
    public void APickOpensThePumpkinToAWinOrALossThenNeitherTakesAClick()
    {
        int[] wins = new int[2], losses = new int[2];
        // The outcome is random, so 60 fresh scenes, 30 picks per pumpkin, are run and at least
        // one win and one loss are expected for each pumpkin.
        for (int round = 0; round < 60; round++)
        {
            NewScene();
            Trick();
            GameObject pick = round % 2 == 0 ? pumpkin1 : pumpkin2, other = round % 2 == 0 ? pumpkin2 : pumpkin1;
            Click(pick);
            SpriteRenderer kid = pick.transform.GetChild(0).GetComponent<SpriteRenderer>();
            if (winPanel.activeSelf)
            {
                wins[round % 2]++;
                Assert.Same(sprites[13], pick.GetComponent<SpriteRenderer>().sprite);
                Assert.True(kid.enabled);
                Assert.Contains(kid.sprite, sprites[..13]);
                Assert.Equal(1, part.plays);
            }
            else
            {
                losses[round % 2]++;
                Assert.Same(sprites[14], pick.GetComponent<SpriteRenderer>().sprite);
                Assert.True(losePanel.activeSelf);
                Assert.False(kid.enabled);
            }
            Click(other);
            // The other pumpkin's renderer never had a sprite, and a click on it after the pick
            // must leave it so.
            Assert.Null(other.GetComponent<SpriteRenderer>().sprite);
            Assert.False(winPanel.activeSelf && losePanel.activeSelf);
        }
        Assert.All(new[] { wins[0], wins[1], losses[0], losses[1] }, n => Assert.True(n > 0));
        Tap(trick, "gotohome");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void NextTakesAClickOnlyAfterAPickAndShowsTheNextTrick()
    {
        Trick();
        Click(next);
        Assert.False(nextTrick.activeSelf);
        Click(pumpkin1);
        Click(next);
        Assert.True(nextTrick.activeSelf);
        Assert.False(trick.activeSelf);
    }

    GameObject aim, gift1, gift2, nextButton, panel, win, lose;

    void Aim()
    {
        aim = Make("aim");
        aim.AddComponent<BoxCollider>();
        aimtohit hit = aim.AddComponent<aimtohit>();
        GameObject arrow = Active(Make("arrow", 0, 0, aim));
        arrow.AddComponent<SpriteRenderer>().enabled = false;
        arrow.AddComponent<Animator>().enabled = false;
        hit.pumpkin1 = Active(Make("pumpkin1", -3, 2));
        hit.pumpkin2 = Active(Make("pumpkin2", 3, 2));
        gift1 = Active(Make("gift", 0, 0, hit.pumpkin1));
        gift2 = Active(Make("gift", 0, 0, hit.pumpkin2));
        gift1.AddComponent<SpriteRenderer>().enabled = gift2.AddComponent<SpriteRenderer>().enabled = false;
        hit._gifts = Sprites(8);
        hit.nextBtn = nextButton = Make("next");
        hit._win1 = hit._win2 = hit._lose = aim.AddComponent<AudioSource>();
        hit._panel = panel = Make("panel");
        hit._winPane = win = Make("win");
        hit._loseP = lose = Make("lose");
        hit._myPart = part;
        Active(aim);
        Host.Frame();
    }

    /// <summary>
    /// For a rotation about z only, localRotation.z is sin(θ / 2), so asin in radians times 360 / π
    /// gives θ in degrees; -16° gives z ≈ -0.139, which converts back to about -16.
    /// </summary>
    static float Degrees(Transform t) => (float)(System.Math.Asin(t.localRotation.z) * 360 / System.Math.PI);

    [Fact]
    public void EnablingTheAimShowsAndPlacesThePanels()
    {
        Aim();
        Assert.True(panel.activeSelf);
        Assert.Equal(new Vector3(0.76f, -0.1370001f, 0), panel.transform.position);
        Assert.Equal(new Vector3(0.76f, -0.1370001f, 0), win.transform.position);
        Assert.Equal(new Vector3(0.76f, -0.1370001f, 0), lose.transform.position);
    }

    [Fact]
    public void ADragTurnsTheAimBetweenItsLimitsAndASecondSwingIsNotTaken()
    {
        Aim();
        Press(0, 0);
        // A press alone sets the aim to -16°, the upper limit; 10 pixels to the right turns it to
        // -20°, x = 3 hits the -55° limit, and x = -3 returns it to -16°.
        Assert.Equal(-16, Degrees(aim.transform), 1);
        Input.mousePosition = ScreenAt(0, 0) + new Vector3(10, 0, 0);
        Host.Frame();
        Assert.Equal(-20, Degrees(aim.transform), 1);
        Point(3, 0);
        Host.Frame();
        Assert.Equal(-55, Degrees(aim.transform), 1);
        Point(-3, 0);
        Host.Frame();
        Assert.Equal(-16, Degrees(aim.transform), 1);
        Release();
        // After the release a second drag is ignored and the aim stays at -16°.
        Press(0, 0);
        Point(1, 0);
        Host.Frame();
        Release();
        Assert.Equal(-16, Degrees(aim.transform), 1);
    }

    [Theory]
    [InlineData(25, 1)]
    [InlineData(70, 2)]
    [InlineData(0, 0)]
    public void AReleaseInAPumpkinsRangeWinsAGiftThereElseItLoses(float pixels, int pumpkin)
    {
        Aim();
        Press(0, 0);
        // A release 25 pixels right of centre lands on pumpkin 1, 70 pixels on pumpkin 2, and no
        // movement on neither, which loses.
        Input.mousePosition = ScreenAt(0, 0) + new Vector3(pixels, 0, 0);
        Host.Frame();
        Release();
        // The result appears between 0.4 and 0.6 s after release, together with the next button.
        Host.Run(0.4f);
        Assert.False(nextButton.activeSelf);
        Host.Run(0.2f);
        Assert.Equal(pumpkin == 1, gift1.GetComponent<SpriteRenderer>().enabled);
        Assert.Equal(pumpkin == 2, gift2.GetComponent<SpriteRenderer>().enabled);
        Assert.Equal(pumpkin != 0, win.activeSelf);
        Assert.Equal(pumpkin == 0, lose.activeSelf);
        Assert.True(nextButton.activeSelf);
    }
}
