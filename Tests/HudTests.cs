/*
 * Checks the HUD pieces frame by frame: the coin counter and its delayed shop load, the two-digit
 * level label, the stunt picture that advances on each launch, the page arrows and the intro
 * camera's three shots. Saved values go in through PlayerPrefs and are set before the first frame
 * that reads them.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HudTests : GameTest
{
    [Fact]
    public void CoinsShowTheSavedMoneyAndTheShopLoadsAfterTwoSeconds()
    {
        PlayerPrefs.SetInt("money", 300);
        GameObject hud = new GameObject("Coins");
        Coins coins = hud.AddComponent<Coins>();
        coins.text = hud.AddComponent<Text>();
        Host.Frame(2);
        Assert.Equal("300", coins.text.text);
        PlayerPrefs.SetInt("money", 450);
        Host.Frame(10);
        // The counter is not re-read each frame: 10 frames after the change it still shows 300,
        // and 30 frames after it shows 450.
        Assert.Equal("300", coins.text.text);
        Host.Frame(20);
        Assert.Equal("450", coins.text.text);

        coins.OnShop();
        Host.Frame(99);
        // At 0.02 s a frame, the shop loads between 99 and 101 frames after OnShop, about two
        // seconds.
        Assert.Null(Application.loadedLevelName);
        Host.Frame(2);
        Assert.Equal("Shop", Application.loadedLevelName);
        // Loading the level removes the scene's objects, the counter with them.
        Assert.True(coins == null);
    }

    [Fact]
    public void LevelTextShowsTheLevelInTwoDigits()
    {
        PlayerPrefs.SetInt("nowlevel", 3);
        GameObject label = new GameObject("Level");
        Text text = label.AddComponent<Text>();
        label.AddComponent<LevelText>().ftx = "Level ";
        Host.Frame();
        Assert.Equal("Level 03", text.text);
    }

    [Fact]
    public void EachLaunchShowsTheNextStuntPicture()
    {
        Sprite[] pictures = new Sprite[8];
        for (int i = 0; i < pictures.Length; i++)
            pictures[i] = new Sprite();
        PlayerPrefs.SetInt("StuntShowIndex", 7);
        // Host.Reset stands for a fresh launch, and the saved index survives it. Index 7 shows
        // picture 7 and stores 0, since 8 wraps round the 8 pictures; the next launch shows
        // picture 0 and stores 1.
        foreach (int shown in new[] { 7, 0 })
        {
            Host.Reset();
            GameObject loader = new GameObject("Loader");
            Image image = loader.AddComponent<Image>();
            loader.AddComponent<StuntImageLoader>().list = pictures;
            Host.Frame();
            Assert.Same(pictures[shown], image.sprite);
            Assert.Equal(shown + 1 == 8 ? 0 : shown + 1, PlayerPrefs.GetInt("StuntShowIndex"));
        }
    }

    [Fact]
    public void ArrowsPageWithinThePages()
    {
        GameObject book = new GameObject("Book");
        // The book stays inactive until its pages and buttons are set.
        book.SetActive(false);
        PageSelect pages = book.AddComponent<PageSelect>();
        pages.pages = new[] { new GameObject("Page0"), new GameObject("Page1"), new GameObject("Page2") };
        Pokedex pokedex = book.AddComponent<Pokedex>();
        pokedex.pages = pages;
        pokedex.RightButton = new GameObject("Right").AddComponent<Button>();
        pokedex.LeftButton = new GameObject("Left").AddComponent<Button>();
        book.SetActive(true);
        Host.Frame();
        Assert.True(pokedex.RightButton.gameObject.activeSelf);
        Assert.False(pokedex.LeftButton.gameObject.activeSelf);

        for (int i = 0; i < 3; i++)
            pokedex.RightButton.onClick.Invoke();
        Host.Frame();
        Assert.Equal(2, pages.nowPage);
        Assert.False(pokedex.RightButton.gameObject.activeSelf);
        Assert.Equal(new[] { false, false, true }, System.Array.ConvertAll(pages.pages, page => page.activeSelf));

        // One step back, to page 1, shows both arrows.
        pokedex.LeftButton.onClick.Invoke();
        Host.Frame();
        Assert.True(pokedex.RightButton.gameObject.activeSelf && pokedex.LeftButton.gameObject.activeSelf);
    }

    [Fact]
    public void IntroCameraTakesThreeShotsFiveSecondsApart()
    {
        GameObject camera = new GameObject("Camera");
        camera.tag = "YiliCamera";
        SmoothFollow follow = camera.AddComponent<SmoothFollow>();
        follow.fade = new GameObject("Fade").AddComponent<Image>();
        GameObject intro = new GameObject("Intro");
        for (int i = 1; i <= 3; i++)
        {
            // Each view sits at (0, 2, -5i) and each point at (10i, 0, 0). The camera ends up at
            // point plus view, so shot 1 puts it at (10, 2, -5).
            new GameObject("StartCamera" + i).transform.localPosition = new Vector3(0, 2, -5 * i);
            GameObject point = new GameObject("StartCameraPoint" + i);
            point.transform.parent = intro.transform;
            point.transform.position = new Vector3(10 * i, 0, 0);
        }
        intro.AddComponent<StartCamera>();
        Host.Frame(10);
        Assert.Equal("StartCameraPoint1", follow.target.gameObject.name);
        Assert.Equal(new Vector3(10, 2, -5), camera.transform.position);

        // 260 frames is 5.2 s. The target has moved to point 2 while the view is still the first,
        // and the fade is partway through; 30 frames later the second view is in and the fade is
        // clear.
        Host.Frame(250);
        Assert.Equal("StartCameraPoint2", follow.target.gameObject.name);
        Assert.Equal("StartCamera1", follow.view.gameObject.name);
        Assert.InRange(follow.fade.color.a, 0.05f, 0.5f);
        Host.Frame(30);
        Assert.Equal("StartCamera2", follow.view.gameObject.name);
        Assert.Equal(0, follow.fade.color.a);

        Host.Frame(250);
        Assert.Equal("StartCameraPoint3", follow.target.gameObject.name);
        Assert.Equal("StartCamera3", follow.view.gameObject.name);
        // The third shot gives (30, 0, 0) + (0, 2, -15).
        Assert.Equal(new Vector3(30, 2, -15), camera.transform.position);
    }
}
