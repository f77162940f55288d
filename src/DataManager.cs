/*
 * Holds the player's persistent state and moves it between memory and playerData.txt under
 * persistentDataPath. The deck is kept as a count per card ID, in an array sized to CardCreat's
 * catalogue, so the catalogue must be loaded before LoadPlayDate, test, SavePlayDate or FireSave,
 * which Start ensures by loading it first. SavePlayDate takes HP and max HP from PlayerManager,
 * while FireSave takes HP from this object and max HP from PlayerManager; both overwrite the whole
 * file.
 */
using UnityEngine;
using System.IO;     //引入文件操作命名空间

public class DataManager : MonoSingleton<DataManager>
{
    /// <summary>
    /// Set in Awake, so objects in the scene can use it from their own Start onward.
    /// </summary>
    public static DataManager Instance;
    public CardCreat CardCreat;
    public int playCoins;
    public int[] playerDeck;
    public int HP;
    public int MaxHP;
    public Sprite[] sprite; //卡牌图片
    public TextAsset PlayerDate;
    public TextAsset TestData; //测试数据
    private void Awake()
    {
         Instance = this;
    }
    void Start()
    {
        CardCreat.LoadCardDate();
        LoadPlayDate();
    }
    public void LoadPlayDate() //写入玩家数据
    {
        PlayerData data = JsonUtility.FromJson<PlayerData>(File.ReadAllText(Path.Combine(Application.persistentDataPath, "playerData.txt"))); //读取文件
        
        HP = data.HP;
        MaxHP = data.maxHP;
        // Sized to the catalogue, not to the saved array: a longer saved deck makes the copy loop
        // throw, and a shorter one leaves the remaining counts at zero.
        playerDeck = new int[CardCreat.cards.Count];
        for (int i = 0; i < data.playerDeck.Length; i++)
        {
            playerDeck[i] = data.playerDeck[i];
        }
    }
    public void SavePlayDate() //存储数据
    {
        PlayerData data = new PlayerData();
        data.HP = PlayerManager.Instance.HP;
        data.maxHP = PlayerManager.Instance.maxHP;
        data.playerDeck = new int[CardCreat.cards.Count];
        for (int i = 0; i < playerDeck.Length; i++)
        {
            data.playerDeck[i] = playerDeck[i];
        }
        //首先将 player对象序列化成Json格式的字符串
        string path = Path.Combine(Application.persistentDataPath, "playerData.txt");
        string DataJson = JsonUtility.ToJson(data);

        File.WriteAllText(path, DataJson); // 文件保存
    }
    public void AddCard(int id) 
    {
        // The index is the card's position in the catalogue, as ReadDeck in DrawCard expects.
        playerDeck[id]++;
    }
    public void test() //测试数据
    {
        playerDeck = new int[CardCreat.cards.Count]; 
        // Test rows are key,value pairs: coins, HP, MaxHP, or deck,cardID,count; any other key is
        // ignored.
        string[] linesData = TestData.text.Split('\n');
        foreach (string LineData in linesData)
        {
            string[] LineTextDataList = LineData.Split(',');
            if (LineTextDataList[0] == "coins")
            {
                playCoins = int.Parse(LineTextDataList[1]);
            }
            else if (LineTextDataList[0] == "HP")
            {
                HP = int.Parse(LineTextDataList[1]);

            }
            else if (LineTextDataList[0] == "MaxHP")
            {
                MaxHP = int.Parse(LineTextDataList[1]);

            }
            else if (LineTextDataList[0] == "deck")
            {
                int CardID = int.Parse(LineTextDataList[1]);
                int CardNum = int.Parse(LineTextDataList[2]);

                playerDeck[CardID] = CardNum;
            }
        }
        SavePlayDate();
 
    }
    public void FireSave()
    {
        PlayerData data = new PlayerData();
        data.HP = HP;
        data.maxHP = PlayerManager.Instance.maxHP;
        data.playerDeck = new int[CardCreat.cards.Count];
        for (int i = 0; i < playerDeck.Length; i++)
        {
            data.playerDeck[i] = playerDeck[i];
        }
        //首先将 player对象序列化成Json格式的字符串
        string path = Path.Combine(Application.persistentDataPath, "playerData.txt");
        string DataJson = JsonUtility.ToJson(data);

        File.WriteAllText(path, DataJson); // 文件保存
    }
    public int LoadRoad()
    {
        RoadData data = JsonUtility.FromJson<RoadData>(File.ReadAllText(Path.Combine(Application.persistentDataPath, "RoadData.txt"))); //读取文件
        // Returns the stored count from RoadData.txt; File.ReadAllText throws if the file is
        // missing.
        return data.Count;

    }
   
}
