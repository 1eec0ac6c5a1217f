/*
 * Checks pickup items in scenes built by SceneTest: a sprite that blinks on a fixed interval, and
 * a locked item whose input components stay off while a lock overlay covers it. LockedItem stores
 * the item in a field that AssertItemOpen reads, so it must run first. Rebuilding the item after a
 * level load separates an unlock kept in PlayerPrefs from one that lasts only for the scene.
 */
using UnityEngine;
using Xunit;

public class ItemTests : SceneTest
{
    [Fact]
    public void TheSpriteBlinksAtItsIntervalWithItsSoundAndStopsWhenDeactivated()
    {
        GameObject blink = Make("blink");
        SpriteRenderer sprite = blink.AddComponent<SpriteRenderer>();
        AudioSource sound = blink.AddComponent<AudioSource>();
        Toggle_Sprite toggle = blink.AddComponent<Toggle_Sprite>();
        toggle.spritesToToggle = Sprites(2);
        toggle.onOffAfterTime = 1;
        sprite.sprite = toggle.spritesToToggle[0];
        Active(blink);
        // The interval is one second, so 0.9 s keeps the first sprite and the next 0.2 s crosses
        // the swap; the sound is first heard only on the swap back, at about 2.1 s.
        Host.Run(0.9f);
        Assert.Same(toggle.spritesToToggle[0], sprite.sprite);
        Host.Run(0.2f);
        Assert.Same(toggle.spritesToToggle[1], sprite.sprite);
        Assert.Equal(0, sound.plays);
        Host.Run(1);
        Assert.Same(toggle.spritesToToggle[0], sprite.sprite);
        Assert.Equal(1, sound.plays);
        // Deactivating the object must stop the cycle: three more seconds, three intervals, add no
        // play.
        blink.SetActive(false);
        Host.Run(3);
        Assert.Equal(1, sound.plays);
    }

    GameObject item;

    // A hat the player picks by a tk2d click, under the lock overlay that a rewarded video removes.
    void LockedItem()
    {
        Active(Make("RewardedVideoCaller")).AddComponent<WatchVideo>();
        item = Button("hat", 0, 0, null, "pick");
        item.AddComponent<BoxCollider2D>();
        item.AddComponent<UnityEngine.UI.Button>();
        // The overlay is a child of the item with no message target, placed at z = -1 so a click
        // at the item's point lands on it first.
        GameObject overlay = Button("hatLock", 0, 0, null, "RewardedVideoAdCaller", 0, item);
        overlay.transform.localPosition = new Vector3(0, 0, -1);
        overlay.AddComponent<WatchVideoCaller>();
        Active(overlay);
        Active(item);
        Host.Frame();
    }

    void AssertItemOpen(bool open)
    {
        // BoxCollider comes from Button and the other three are added by LockedItem; all four
        // follow one flag, and Find sees the overlay only while it is active.
        Assert.Equal(open, item.GetComponent<BoxCollider>().enabled);
        Assert.Equal(open, item.GetComponent<BoxCollider2D>().enabled);
        Assert.Equal(open, item.GetComponent<UnityEngine.UI.Button>().enabled);
        Assert.Equal(open, item.GetComponent<tk2dButton>().enabled);
        Assert.Equal(!open, GameObject.Find("hatLock") != null);
    }

    [Fact]
    public void ARewardedVideoUnlocksTheItemForGood()
    {
        LockedItem();
        AssertItemOpen(false);
        Click(GameObject.Find("hatLock"));
        AssertItemOpen(true);
        Assert.Equal(1, PlayerPrefs.GetInt("hat"));
        Level(3);
        LockedItem();
        AssertItemOpen(true);
    }

    [Fact]
    public void WithNoVideoLoadedTheItemOpensForThisSceneOnly()
    {
        string id = AdsIds.rewardedVideoId;
        // AdsIds is static and shared by every test, so the old id is put back in finally even
        // when an assertion fails.
        AdsIds.rewardedVideoId = "";
        try
        {
            LockedItem();
            Click(GameObject.Find("hatLock"));
            AssertItemOpen(true);
            Level(3);
            LockedItem();
            AssertItemOpen(false);
        }
        finally
        {
            AdsIds.rewardedVideoId = id;
        }
    }

    [Fact]
    public void RemovedAdsOpenEveryItem()
    {
        PlayerPrefs.SetInt("RemoveAds", 1);
        LockedItem();
        AssertItemOpen(true);
    }
}
