/*
 * Drives the player through the same console lines as the program and checks the scene objects
 * Host exposes, one scene behaviour per test. Each test deletes the prefs file, then launches into
 * Logo, so it starts with no saved values. Restart launches again and taps KeyStart, so only what
 * reached the prefs file carries over. Player and Host hold static state, which is why the tests
 * stay in one class and run one at a time.
 */
using UnityEngine;
using Xunit;

// One test a job, through the scenes that example/ builds; one class, so they run one at a time.
public class JobTests : IDisposable
{
    static readonly Color white = new(1, 1, 1, 1);
    /// <summary>
    /// Compared by exact record equality, so these must match the tints bit for bit.
    /// </summary>
    static readonly Color yellow = new(1, 0.92f, 0.016f, 1);

    public JobTests()
    {
        // Clears a prefs file left by an earlier run before Launch reads it.
        Dispose();
        Host.Launch();
    }

    /// <summary>
    /// File.Delete throws nothing when the file is absent.
    /// </summary>
    public void Dispose() => File.Delete("PlayerPrefs.json");

    static void Do(params string[] lines)
    {
        foreach (var line in lines)
        {
            // Fails on any line Host does not know, with the line as the message.
            Assert.True(Host.Do(line), line);
        }
    }

    static void Restart()
    {
        // Launch reloads the prefs dictionary from the file, dropping values that were set but
        // never saved.
        Host.Launch();
        Do("KeyStart");
    }

    static Color Button() => Host.manager._colorImg.color;

    [Fact]
    public void KeyStartLoadsTheLampScene()
    {
        Assert.Equal("Logo", Player.scene);
        Do("KeyStart");
        Assert.Equal("Candle2D", Player.scene);
    }

    [Fact]
    public void LampSceneKeepsTheScreenAwake()
    {
        // Set to something else first, so only the scene can make the assertion pass.
        Screen.sleepTimeout = 0;
        Do("KeyStart");
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
    }

    [Fact]
    public void InstructionsHideAfterFiveSeconds()
    {
        // 4.9 then 0.2 seconds bracket the five-second mark; due timers fire at the end of the
        // frame in which total time reaches them.
        Do("KeyStart", "wait 4.9");
        Assert.True(Host.manager._textHide.activeSelf);
        Do("wait 0.2");
        Assert.False(Host.manager._textHide.activeSelf);
    }

    [Fact]
    public void BtnColorCyclesTheTintExceptOnCandle4()
    {
        Do("KeyStart");
        // Six taps cover the full cycle and its wrap back to yellow.
        foreach (var tint in new Color[] { yellow, new(0, 1, 1, 1), new(1, 0, 1, 1), new(0, 1, 0, 1), white, yellow })
        {
            Do("BtnColor");
            Assert.Equal(tint, Host.manager._candle0[0].GetComponent<SpriteRenderer>().color);
            Assert.Equal(tint, Button());
        }
        // Four taps bring the tint to white and four BtnCandle taps reach lamp 4, where one more
        // BtnColor is expected to leave lamp and button white.
        Do("BtnColor", "BtnColor", "BtnColor", "BtnColor", "BtnCandle", "BtnCandle", "BtnCandle", "BtnCandle", "BtnColor");
        Assert.Equal(white, Host.manager._candle0[4].GetComponent<SpriteRenderer>().color);
        Assert.Equal(white, Button());
    }

    [Fact]
    public void BtnCandleShowsEachLampInTurnAndResetsTheTint()
    {
        Do("KeyStart");
        // Two passes: a lamp tinted on the first is shown white again on the second.
        foreach (var lamp in new[] { 1, 2, 3, 4, 5, 0, 1, 2, 3 })
        {
            Do("BtnColor");
            Assert.Equal(yellow, Button());
            Do("BtnCandle");
            Assert.Equal(new[] { lamp }, Enumerable.Range(0, 6).Where(i => Host.manager._candle0[i].activeSelf));
            Assert.Equal(lamp == 4 ? yellow : white, Button());
            Assert.Equal(white, Host.manager._candle0[lamp].GetComponent<SpriteRenderer>().color);
        }
    }

    [Fact]
    public void BackClosesThePanelElseAsksBeforeQuitting()
    {
        // With the panel open, back closes it and shows no quit dialog; the second back asks.
        Do("KeyStart", "BtnStringOn", "back");
        Assert.False(Host.save._panelPref.activeSelf);
        Assert.False(Host.manager._endImg.activeSelf);
        Do("back");
        Assert.True(Host.manager._endImg.activeSelf);
        Do("BtnEndNo");
        Assert.False(Host.manager._endImg.activeSelf);
        // Only a restart shows whether the text typed just before quitting reached the prefs file.
        Do("type 3 kept", "BtnEndOk");
        Assert.False(Player.running);
        Restart();
        Assert.Equal("kept", Host.Field("3").text);
    }

    [Fact]
    public void MessageSlotsSurviveARestartAndFillTheMainMessage()
    {
        Do("KeyStart", "BtnStringOn");
        Assert.True(Host.save._panelPref.activeSelf && Host.save._ADPanel.activeSelf);
        for (int n = 1; n < 6; n++)
        {
            Assert.Equal("", Host.Field(n.ToString()).text);
            Do($"type {n} m{n}");
        }
        Do("BtnStringOff");
        Restart();
        // Slot 1 is overwritten and saved, while slots 2 to 5 keep the texts from before the first
        // restart.
        Do("type 1 saved", "BtnSave");
        Restart();
        for (int n = 1; n < 6; n++)
        {
            Do("BtnStringOn", "BtnStringMain" + n);
            Assert.False(Host.save._panelPref.activeSelf);
            Assert.Equal(n == 1 ? "saved" : "m" + n, Host.Field("main").text);
        }
        Do("BtnADPanelClose");
        Assert.False(Host.save._ADPanel.activeSelf);
    }

    [Fact]
    public void EachLinkButtonOpensItsOwnAddress()
    {
        Do("KeyStart");
        // OpenURL prints "open " and the address; output is captured per button and put back
        // before asserting.
        var output = Console.Out;
        foreach (var (button, page) in new[] { ("BtnRink", "search?q="), ("BtnRinkSanta", "Santa"), ("BtnRinkStar", "Star"), ("BtnRinkFire", "Fire"), ("BtnRinkPuppy", "Puppy") })
        {
            var opened = new StringWriter();
            Console.SetOut(opened);
            Do(button);
            Console.SetOut(output);
            Assert.StartsWith("open https://play.google.com/store/", opened.ToString());
            Assert.Contains(page, opened.ToString());
        }
    }
}
