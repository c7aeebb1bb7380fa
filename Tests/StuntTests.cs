/*
 * Checks stunt scoring and its HUD lines. The constructor builds a HUD whose detector feeds a line
 * display, with a prefab that carries a Text for new lines; Lines reads back the text of each line
 * in display order. The tests send trigger and collision messages from the player or another
 * collider. They then check the lines, the sounds MasterAudio recorded, the time scale and when
 * objects are removed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StuntTests : GameTest
{
    StuntInfoShow show;

    public StuntTests()
    {
        GameObject hud = new GameObject("Hud");
        show = hud.AddComponent<StuntInfoShow>();
        show.simpleText = Host.Prefab("Line");
        show.simpleText.AddComponent<Text>();
        hud.AddComponent<StuntDetector>().stuntInfoShow = show;
    }

    List<string> Lines()
    {
        return show.list.ConvertAll(line => line.info.text);
    }

    static GameObject Trigger(string stuntName)
    {
        GameObject trigger = new GameObject("Trigger");
        trigger.AddComponent<StuntTrigger>().stuntName = stuntName;
        return trigger;
    }

    [Fact]
    public void TwoTriggersWithinKeepTimeCompleteTheJumpALateOneDropsTheRunTheSameOneRestartsIt()
    {
        Collider player = Player();
        GameObject first = Trigger("飞跃");
        GameObject second = Trigger("飞跃");
        first.SendMessage("OnTriggerEnter", player);
        // The second trigger arrives 60 frames (1.2 s) after the first. As the test's name has it,
        // that is too late and drops the run, and entering the second trigger again starts a new
        // run from it.
        Host.Frame(60);
        second.SendMessage("OnTriggerEnter", player);
        second.SendMessage("OnTriggerEnter", player);
        Assert.Empty(Lines());
        Host.Frame(10);
        // 0.2 s after the restart, the first trigger completes the jump: one line "Big Jump +500"
        // and a cheer.
        first.SendMessage("OnTriggerEnter", player);
        Assert.Equal(new[] { "Big Jump +500" }, Lines());
        Assert.Equal(new[] { "Cheer" }, MasterAudio.played);
    }

    [Fact]
    public void OnlyThePlayerScoresAndSlowModeSlowsTheGameForAWhile()
    {
        GameObject trigger = Trigger("飞跃");
        trigger.GetComponent<StuntTrigger>().slowMode = true;
        Host.Frame();
        // Rocks score nothing, but an entry still starts slow mode. The time scale is halved and
        // is still 0.5 after 99 more frames, and back to 1 after 101.
        trigger.SendMessage("OnTriggerEnter", new GameObject("Rock").AddComponent<Collider>());
        trigger.SendMessage("OnTriggerEnter", new GameObject("Rock").AddComponent<Collider>());
        Assert.Empty(Lines());
        Assert.Equal(0.5f, Time.timeScale);
        Host.Frame(99);
        Assert.Equal(0.5f, Time.timeScale);
        Host.Frame(2);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void StarSpinsAndIsEatenByThePlayer()
    {
        GameObject star = new GameObject("Star");
        star.AddComponent<StarItem>().eatEffect = Host.Prefab("Sparkle");
        Host.Frame();
        // One frame turns the star 6 degrees.
        Assert.Equal(6, star.transform.eulerAngles.y, 3);
        star.SendMessage("OnTriggerEnter", Player());
        Host.Frame();
        Assert.NotNull(GameObject.Find("Sparkle(Clone)"));
        Assert.Equal(new[] { "Star +100" }, Lines());
        Assert.Equal(new[] { "Eat_Start" }, MasterAudio.played);
        // The effect's clone appears, the star scores 100 and plays its sound, and the star is
        // gone a frame later.
        Assert.True(star == null);
    }

    static RoadDyItem Crate(bool playSoundOnlyOneTime, bool onlyWithPlayer, float destoryTime)
    {
        GameObject crate = new GameObject("Crate");
        crate.AddComponent<Rigidbody>();
        RoadDyItem item = crate.AddComponent<RoadDyItem>();
        item.itemName = "木箱";
        item.playSoundOnlyOneTime = playSoundOnlyOneTime;
        item.onlyWithPlayer = onlyWithPlayer;
        item.destoryTime = destoryTime;
        return item;
    }

    static void Hit(RoadDyItem item, Collider by)
    {
        item.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = by });
    }

    [Fact]
    public void CrateScoresOnceAndIsRemovedAfterItsTime()
    {
        RoadDyItem crate = Crate(false, true, 1);
        Collider rock = new GameObject("Rock").AddComponent<Collider>();
        Hit(crate, Player());
        Hit(crate, rock);
        // The crate scores only once however often it is hit. With onlyWithPlayer set the rock's
        // hit is silent, so the two player hits play two sounds.
        Hit(crate, Player());
        Assert.Equal(new[] { "Crate Smash +50" }, Lines());
        Assert.Equal(new[] { "Smash_Wood", "Smash_Wood" }, MasterAudio.played);
        Host.Frame(49);
        Assert.False(crate == null);
        // destoryTime 1 is 50 frames: the crate is still there after 49 and gone after 51.
        Host.Frame(2);
        Assert.True(crate == null);
    }

    [Fact]
    public void OneTimeSoundPlaysOnTheFirstHitOnlyAndACrateWithoutTimeStays()
    {
        Collider rock = new GameObject("Rock").AddComponent<Collider>();
        RoadDyItem playerOnly = Crate(true, true, -1);
        Hit(playerOnly, rock);
        Hit(playerOnly, Player());
        // The one-time sound is spent on the rock's hit even though only the player may sound it,
        // so nothing plays.
        Assert.Empty(MasterAudio.played);
        RoadDyItem anyone = Crate(true, false, 0);
        Hit(anyone, rock);
        Hit(anyone, Player());
        // Without the player-only rule, the rock's hit plays the sound and the player's does not.
        Assert.Equal(new[] { "Smash_Wood" }, MasterAudio.played);
        Host.Frame(100);
        // A destoryTime of -1 or 0 leaves the crate in place.
        Assert.False(playerOnly == null || anyone == null);
    }

    [Fact]
    public void LinesStackMergeAndFade()
    {
        show.AddNewSuntInfo("Star", 100);
        show.AddNewSuntInfo("Big Jump", 500);
        show.AddNewSuntInfo("Big Jump", 500);
        // A repeated name adds to its line, and the newest line comes first.
        Assert.Equal(new[] { "Big Jump +1000", "Star +100" }, Lines());
        Host.Frame(125);
        // After 2.5 s, the older line has moved down to y -130 and faded to half.
        Assert.Equal(-130, show.list[1].info.GetComponent<RectTransform>().anchoredPosition.y, 1);
        Assert.Equal(0.5f, show.list[1].info.color.a, 1);

        show.AddNewSuntInfo("Big Jump", 1);
        // Adding to a line makes it fully opaque again.
        Assert.Equal(1, show.list[0].info.color.a);
        GameObject star = show.list[1].info.gameObject;
        Host.Frame(60);
        // The star line, not refreshed, is gone 60 frames later; the refreshed line follows within
        // 100 more.
        Assert.Equal(new[] { "Big Jump +1001" }, Lines());
        Assert.True(star == null);
        Host.Frame(100);
        Assert.Empty(Lines());
    }
}
