using System;
using System.IO;
using Leap;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts and the engine stand-in keep static state: one test at a time, each from a new Game.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    // Speed 10: a note at second t is on its lane from about 2.9 + t to 3.1 + t s into the level.
    const string Songs = "Alpha;Ann;Easy;5;10;1@1 2@2 3@3\nBeta;Bob;Medium;6;12;4@1\nGamma;Gil;Hard;7;8;5@1\nDelta;Dee;Expert;4;10;2@1 3@1 4@1 5@1 6@1\n";

    static Game Start()
    {
        File.WriteAllText("test-songs.txt", Songs);
        return new Game("test-songs.txt");
    }

    static Game List()
    {
        var game = Start();
        game.Command("click Play");
        game.Command("wait 0.1");
        return game;
    }

    // From the song list to the first frame of the level.
    static void Play(Game game, string title)
    {
        game.Command("click " + title);
        while (Application.loadedLevelName != "main")
            game.Command("wait 0.01");
    }

    [Fact]
    public void MenuPlaysAndExits()
    {
        Assert.StartsWith("song_list:", Start().Command("click Play"));
        Start().Command("click Exit");
        Assert.True(Engine.Quitting);
    }

    [Fact]
    public void SongListShowsRowsSelectsAndGoesBack()
    {
        var game = Start();
        PlayerPrefs.SetInt("Beta", 30);
        game.Command("click Play");
        Assert.Equal("song_list: Back | Ann | Alpha | Easy | 0 | Easy star | Bob | Beta | Medium | 30 | Medium star"
            + " | Gil | Gamma | Hard | 0 | Hard star | Dee | Delta | Expert | 0 | star", game.Command("wait 0.1"));
        Assert.StartsWith("loader:", game.Command("click Beta"));
        Assert.Equal(("Beta", "Bob", "Beta", 6f, 12f),
            (SongList.SelectedTitle, SongList.SelectedArtist, SongList.SelectedMusic.name, SongList.SelectedAudioLength, SongList.SelectedSpeed));
        Assert.StartsWith("menu:", List().Command("click Back"));
    }

    [Fact]
    public void LoaderPulsesThenLoadsMainAfterThreeSeconds()
    {
        var game = List();
        game.Command("click Alpha");
        var text = GameObject.Find("Loading").GetComponent<Text>();
        Assert.Equal("loader: Loading...", game.Command("wait 0.5"));
        var alpha = text.color.a;
        Assert.StartsWith("loader:", game.Command("wait 2.3"));
        Assert.NotEqual(alpha, text.color.a);
        Assert.StartsWith("main:", game.Command("wait 0.3"));
    }

    [Fact]
    public void LevelStartsWithTheSelectedSong()
    {
        var game = List();
        Play(game, "Beta");
        var music = GameObject.Find("Song").GetComponent<AudioSource>();
        Assert.Equal("main: 0 | Beta | Bob", game.Command("wait 2.9"));
        Assert.False(music.isPlaying);
        game.Command("wait 0.2");
        Assert.True(music.isPlaying);
        Assert.Equal(("Beta", 0), (music.clip.name, score.Score));
        Assert.Null(GameObject.Find("Alpha"));
        Assert.Equal(-12 * 3.1, GameObject.Find("Beta").transform.position.z, 1);
    }

    [Fact]
    public void LanesScoreANoteHitOnItsLane()
    {
        var game = List();
        Play(game, "Alpha");
        game.Command("wait 4");
        var notes = GameObject.FindGameObjectsWithTag("Player").Length;
        game.Command("A");
        Assert.Equal(10, score.Score);
        Assert.Equal(notes - 1, GameObject.FindGameObjectsWithTag("Player").Length);
        Assert.True(GameObject.Find("button1").GetComponentInChildren<ParticleSystem>().played);
        for (int frame = 0; frame < 60; frame++)
            game.Command("S");
        game.Command("F");
        Assert.Equal(10, score.Score);
        game.Command("wait 0.95");
        game.Command("finger -5 0 0");
        Assert.Equal(20, score.Score);

        // A frame too short for a physics step still finds each note inside its lane.
        game = List();
        Play(game, "Delta");
        game.Command("wait 4");
        Engine.Keys.UnionWith(new[] { KeyCode.S, KeyCode.D, KeyCode.F, KeyCode.G, KeyCode.H });
        Engine.Frame(0.001f);
        Assert.Equal(50, score.Score);
    }

    [Fact]
    public void ScoreShowsAndIsSavedOnlyWhenItBeatsTheBest()
    {
        var game = List();
        PlayerPrefs.SetInt("Alpha", 15);
        Play(game, "Alpha");
        game.Command("wait 4");
        Assert.StartsWith("main: 10 |", game.Command("A"));
        Assert.Equal(15, PlayerPrefs.GetInt("Alpha"));
        game.Command("wait 1.98");
        Assert.StartsWith("main: 20 |", game.Command("D"));
        Assert.Equal(20, PlayerPrefs.GetInt("Alpha"));
        game.Command("Escape");
        game.Command("click Home");
        game.Command("click Play");
        Assert.Contains("Alpha | Easy | 20", game.Command("wait 0.1"));
    }

    [Fact]
    public void PauseFreezesAndItsMenusLoadLevels()
    {
        var game = List();
        Play(game, "Alpha");
        var music = GameObject.Find("Song").GetComponent<AudioSource>();
        game.Command("wait 3.5");
        Assert.Equal("main: 0 | Alpha | Ann | Home | Retry", game.Command("Escape"));
        var time = Time.time;
        game.Command("wait 1");
        Assert.Equal((0f, time, false), (Time.timeScale, Time.time, music.isPlaying));
        game.Command("Space");
        Assert.Equal((1f, true), (Time.timeScale, music.isPlaying));
        game.Command("Escape");
        Assert.StartsWith("main:", game.Command("click Retry"));
        Assert.Equal(1f, Time.timeScale);
        Assert.DoesNotContain("Song list", game.Command("wait 8.4"));
        Assert.EndsWith("Song list", game.Command("wait 0.2"));
        game.Command("Escape");
        Assert.StartsWith("song_list:", game.Command("click Song list"));
        Assert.Equal(1f, Time.timeScale);
        game.Command("wait 0.1");
        Play(game, "Alpha");
        game.Command("Escape");
        Assert.StartsWith("menu:", game.Command("click Home"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void RegionLimitKeepsTheFingertipInItsBox()
    {
        var game = List();
        Play(game, "Alpha");
        game.Command("finger 80 30 -5");
        var tip = GameObject.FindGameObjectWithTag("FingerTip");
        Assert.Equal((50f, 17f, 0f), (tip.transform.position.x, tip.transform.position.y, tip.transform.position.z));
        game.Command("finger -80 -3 20");
        Assert.Equal((-50f, 0f, 15f), (tip.transform.position.x, tip.transform.position.y, tip.transform.position.z));
    }

    [Fact]
    public void TouchSavesTapSettingsAndLogsATouchingFingertip()
    {
        var game = Start();
        var log = new StringWriter();
        Console.SetOut(log);
        game.Command("tip 0 150 0 touching");
        game.Command("tip 0 150 0 hovering");
        Assert.Contains(Gesture.GestureType.TYPE_KEY_TAP, Device.Gestures);
        Assert.Equal((10f, 1f), (Device.Saved["Gesture.KeyTap.MinDownVelocity"], Device.Saved["Gesture.KeyTap.MinDistance"]));
        Assert.Equal("512-576" + Environment.NewLine, log.ToString());
    }
}
