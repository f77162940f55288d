/*
 * Builds a fresh save for a new run. It reads starting HP, max HP and per-card deck counts from a
 * comma-separated text asset and writes them as JSON to playerData.txt under the persistent data
 * path. It then writes a road record and loads scene 2.
 */
using System;
using System.IO;
using System.Linq.Expressions;
using UnityEngine;
using UnityEngine.SceneManagement;

public class NewGame : MonoBehaviour
{
    public TextAsset StartDeck;
    public int[] playerDeck;

    //玩家血量信息
    public int HP;
    public int MaxHP;

    public CardCreat CardCreat;
    public TextAsset TestData;
    public void RestDeck()
    {
        CardCreat.LoadCardDate();

        // There is one slot per loaded card, indexed by card ID, so LoadCardDate must run first to
        // give the array its size.
        playerDeck = new int[CardCreat.cards.Count];
        foreach (string line in TestData.text.Split('\n'))
        {
            // Each line is key,value[,value]; for example, "deck,3,2" sets playerDeck[3] to 2.
            // Lines with any other key, including coins, change nothing.
            string[] values = line.Split(',');
            if (values[0] != "coins")
            {
                if (values[0] == "HP")
                {
                    HP = int.Parse(values[1]);
                }
                else if (values[0] == "MaxHP")
                {
                    MaxHP = int.Parse(values[1]);
                }
                else if (values[0] == "deck")
                {
                    int id = int.Parse(values[1]);
                    int count = int.Parse(values[2]);
                    playerDeck[id] = count;
                }
            }
        }
        PlayerData playerData = new PlayerData();
        playerData.HP = HP;
        playerData.maxHP = MaxHP;
        // The saved deck is a separate array of the same length, filled element by element from
        // playerDeck.
        playerData.playerDeck = new int[CardCreat.cards.Count];
        for(int i=0;i< playerDeck.Length;i++)
        {
            playerData.playerDeck[i] = playerDeck[i];
        }

        string path = Path.Combine(Application.persistentDataPath, "playerData.txt");
        string json = JsonUtility.ToJson(playerData);
        File.WriteAllText(path, json);
        // Both files are written before LoadScene is called.
        RoadSave();
        SceneManager.LoadScene(2);
    }

    //文件夹的存储
    private void RoadSave()
    {
        //文件夹的存储
        RoadData roadData = new RoadData();
        // A new run starts with Count 1 and Continue true.
        roadData.Count = 1;
        roadData.Continue = true;
        string path = Path.Combine(Application.persistentDataPath, "RoadData.txt");
        string json = JsonUtility.ToJson(roadData);
        File.WriteAllText(path, json);
    }

    /// <summary>
    /// JsonUtility writes public fields, so these must stay public to appear in the saved JSON.
    /// </summary>
    public struct PlayerData
    {
        public int HP;
        public int maxHP;
        public int[] playerDeck;
    }
    public struct RoadData
    {
        public int Count;
        public bool Continue;
    }
}
