/*
 * Scene tests for the main menu, map, rest site and tutorial. Each opens a scene, clicks its
 * buttons, and checks the scene reached and the JSON written to playerData.txt and RoadData.txt.
 * SaveRoad and SavePlayer write those files first where a test needs a given stage count or
 * player.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void NewGameWritesTheStartDataAndOpensTheBattle()
    {
        Player.Start(0);
        Do("click NewGame");
        Assert.Equal("{\"HP\":80,\"maxHP\":80,\"playerDeck\":[5,4,1,1,1,1,1,1]}", Read("playerData.txt"));
        // A new game starts at stage count 1 with Continue set.
        Assert.Equal("{\"Count\":1,\"Continue\":true}", Read("RoadData.txt"));
        Assert.Equal(2, Engine.CurrentScene);
    }

    [Fact]
    public void ContinueUsesOneStageAndOpensTheMapOnlyWithStagesLeft()
    {
        Player.Start(0);
        // Before any road is saved, Continue stays in the menu. A count of 0 is written back as 0
        // without leaving. A count of 3 drops by one to 2 and opens the map.
        Do("click Continue");
        Assert.Equal(0, Engine.CurrentScene);
        SaveRoad(0);
        Do("click Continue");
        Assert.Equal((0, "{\"Count\":0,\"Continue\":true}"), (Engine.CurrentScene, Read("RoadData.txt")));
        SaveRoad(3);
        Do("click Continue");
        Assert.Equal((1, "{\"Count\":2,\"Continue\":true}"), (Engine.CurrentScene, Read("RoadData.txt")));
    }

    [Fact]
    public void TutorialOpensAndExitQuits()
    {
        Player.Start(0);
        Do("click Teach");
        Assert.Equal(4, Engine.CurrentScene);
        Player.Start(0);
        Do("click Exit");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void TheBackgroundRunsDownAndJumpsBack()
    {
        Player.Start(0);
        Transform background = Find<Transform>("Background");
        float x = background.position.x;
        // The background moves left over time. Once pushed far past the left, one 0.02 s step puts
        // it back near x 1000.
        Do("wait 1");
        Assert.True(background.position.x < x);
        background.position = new Vector3(-999, 0, 0);
        Do("wait 0.02");
        Assert.InRange(background.position.x, 990f, 1000f);
    }

    [Fact]
    public void TheMapOpensTheRestSiteAfterStagesFourEightAndTwelve()
    {
        // Counts 3, 7 and 11 make the next stage 4, 8 or 12, which opens the rest site, scene 3;
        // the other counts open a battle. Next saves the count plus one with Continue false.
        foreach ((int count, int scene) in new[] { (0, 2), (3, 3), (4, 2), (7, 3), (11, 3), (12, 2) })
        {
            SaveRoad(count);
            SavePlayer(80, 5, 5, 0, 0, 0, 0, 0, 0);
            Player.Start(1);
            Do("click Next");
            Assert.Equal((scene, "{\"Count\":" + (count + 1) + ",\"Continue\":false}"), (Engine.CurrentScene, Read("RoadData.txt")));
        }
    }

    [Fact]
    public void RestingHealsThirtyPercentUpToMaxAndOpensTheMap()
    {
        SavePlayer(50, 5, 5, 0, 0, 0, 0, 0, 0);
        Player.Start(3);
        Assert.Equal("50/80", Shown("HP"));
        Do("click Rest");
        // Resting adds 30% of 80, which is 24. From 50 that gives 74; from 70 it would give 94, so
        // it is capped at maxHP 80.
        Assert.Equal((1, "{\"playerDeck\":[5,5,0,0,0,0,0,0],\"HP\":74,\"maxHP\":80}"), (Engine.CurrentScene, Read("playerData.txt")));
        SavePlayer(70, 5, 5, 0, 0, 0, 0, 0, 0);
        Player.Start(3);
        Do("click Rest");
        Assert.Contains("\"HP\":80", Read("playerData.txt"));
    }

    [Fact]
    public void EachTutorialButtonShowsItsPageAlone()
    {
        Player.Start(4);
        Assert.Equal(new[] { "Scene01" }, Pages());
        foreach (int page in new[] { 2, 5, 8, 1 })
        {
            Do("click Page" + page);
            Assert.Equal(new[] { "Scene0" + page }, Pages());
        }
        Do("click MainMenu");
        Assert.Equal(0, Engine.CurrentScene);
    }

    private static string[] Pages()
    {
        // Lists which of the pages Scene01 to Scene08 exist, so a single name means only that page
        // is shown.
        return Enumerable.Range(1, 8).Select(i => "Scene0" + i).Where(name => Player.Find(name) != null).ToArray();
    }
}
