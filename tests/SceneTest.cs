using System;
using System.IO;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test gets its own save folder and drives the scenes as the host builds them.</summary>
public abstract class SceneTest : IDisposable
{
    // Card IDs in the shipped table.
    protected const int Strike = 0, Defend = 1, Combo = 2, Tear = 3, Focus = 4, Meditate = 5, Bandage = 6, Drain = 7;

    protected readonly string saves = Directory.CreateTempSubdirectory().FullName;

    protected SceneTest()
    {
        Application.persistentDataPath = saves;
    }

    public void Dispose()
    {
        Directory.Delete(saves, true);
    }

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Player.Do(command);
        }
    }

    protected static T Find<T>(string name, int n = 1)
    {
        return Player.Find(name, n).GetComponent<T>();
    }

    /// <summary>The text an object shows, or null when it is not shown.</summary>
    protected static string Shown(string name, int n = 1)
    {
        GameObject go = Player.Find(name, n);
        return go == null ? null : go.GetComponent<Text>()?.text ?? go.GetComponent<TextMeshProUGUI>()?.text;
    }

    protected string Read(string file)
    {
        return File.ReadAllText(Path.Combine(saves, file));
    }

    protected void Save(string file, string json)
    {
        File.WriteAllText(Path.Combine(saves, file), json);
    }

    protected void SaveRoad(int count)
    {
        Save("RoadData.txt", "{\"Count\":" + count + ",\"Continue\":true}");
    }

    protected void SavePlayer(int hp, params int[] deck)
    {
        Save("playerData.txt", "{\"playerDeck\":[" + string.Join(",", deck) + "],\"HP\":" + hp + ",\"maxHP\":80}");
    }

    /// <summary>Opens the battle of a stage with a deck of card counts by ID.</summary>
    protected void Battle(int stage, params int[] deck)
    {
        SaveRoad(stage);
        SavePlayer(80, deck);
        Player.Start(2);
    }

    protected static EnemyBase Enemy
    {
        get { return BattleManager.Instance.Enemy.GetComponent<EnemyBase>(); }
    }

    /// <summary>Chooses the first hand card of that name and plays it on the target.</summary>
    protected static void Play(string card, string target)
    {
        int i = BattleManager.Instance.DrawCard.playerHandCardList.FindIndex(c => c.name == card);
        Do("click Card " + (i + 1), "click " + target);
    }
}
