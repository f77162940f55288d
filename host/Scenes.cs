// The scenes of the game, built by the console host as the Unity player would load them: the real
// classes of src/, with the objects and fields that the scripts use, wired as the scripts expect.
// Build indices: 0 main menu, 1 route map, 2 battle, 3 rest site, 4 tutorial, 5 samples.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Maps build indices to builders. Assignment overwrites, so repeat calls from Player.Start
    /// change nothing; Engine.Open clears the old scene and then runs a builder.
    /// </summary>
    public static void Register()
    {
        Engine.RegisterScene(0, MainMenu);
        Engine.RegisterScene(1, RouteMap);
        Engine.RegisterScene(2, Battle);
        Engine.RegisterScene(3, RestSite);
        Engine.RegisterScene(4, Tutorial);
        Engine.RegisterScene(5, Samples);
    }

    public static TextAsset Data(string file)
    {
        // Reads from a Data folder beside the executable, not the working directory; a missing
        // file throws.
        return new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Data", file)));
    }

    private static void MainMenu()
    {
        GameObject canvas = Obj("Canvas");
        MoveBackground background = Obj("Background", canvas).AddComponent<MoveBackground>();
        background.speed = -100;
        background.PontoDeDestino = -1000;
        background.PontoOriginal = 1000;
        Label("Title", canvas, "主菜单");
        GameObject newGameButton = Obj("NewGame", canvas);
        NewGame newGame = newGameButton.AddComponent<NewGame>();
        // Cards adds this CardCreat switched off, so only NewGame's code uses its table.
        newGame.CardCreat = Cards(newGameButton);
        newGame.TestData = Data("StartData.txt");
        Button(newGameButton, "新游戏", newGame.RestDeck);
        // Objects made without a parent, such as ContinueGame and TeachManager, are roots of their
        // own and print at the top level of Player.Screen, outside Canvas.
        Button(Obj("Continue", canvas), "继续游戏", Obj("ContinueGame").AddComponent<ContinueGame>().Continue);
        Button(Obj("Teach", canvas), "教程", Obj("TeachManager").AddComponent<Teach>().LoadTeach);
        Button(Obj("Exit", canvas), "退出游戏", Obj("ExitGame").AddComponent<ExitGame>().SwitchScene);
    }

    private static void RouteMap()
    {
        GameObject canvas = Obj("Canvas");
        Label("Title", canvas, "路线图");
        // LoadSceneManager decides which scene this button loads. SceneManager.LoadScene takes
        // effect only at the end of the frame.
        Button(Obj("Next", canvas), "前往下一关", Obj("LoadSceneManager").AddComponent<LoadSceneManager>().LoadScene);
    }

    private static void RestSite()
    {
        // DataManager comes first because Engine.Frame calls Start in the order behaviours were
        // added, so its Start runs before PlayerManager's.
        DataManagerObject();
        PlayerManager playerManager = Obj("PlayerManager").AddComponent<PlayerManager>();
        GameObject canvas = Obj("Canvas");
        Label("Title", canvas, "休息处");
        PlayerUI(playerManager, canvas);
        Button(Obj("Rest", canvas), "休息：回复30%生命", Obj("BloodReserve").AddComponent<BloodReserve>().Action);
    }

    private static void Tutorial()
    {
        string[] pages =
        {
            "欢迎来到教程：沿着路线击败敌人，走到终点。",
            "每回合获得3点能量，并抽5张牌。",
            "攻击卡：先点击卡牌，再点击敌人打出。",
            "防御卡：先点击卡牌，再点击自己打出。",
            "护盾先于生命承受伤害，每回合开始时清零。",
            "SAN值每回合下降2，降到0时你失去2点生命，敌人受到5点伤害。",
            "敌人身上显示它下一次行动的意图。",
            "第4、8、12关是休息处，可以回复30%生命。"
        };
        GameObject canvas = Obj("Canvas");
        TeachScene teach = Obj("TeachScene").AddComponent<TeachScene>();
        // Eight pages, Scene01 to Scene08, with only the first active. While a page is inactive it
        // is missing from both Screen and Find.
        GameObject[] scenes = new GameObject[8];
        for (int i = 0; i < 8; i++)
        {
            scenes[i] = Obj("Scene0" + (i + 1), canvas);
            scenes[i].AddComponent<Text>().text = pages[i];
            scenes[i].SetActive(i == 0);
        }
        teach.Scene01 = scenes[0];
        teach.Scene02 = scenes[1];
        teach.Scene03 = scenes[2];
        teach.Scene04 = scenes[3];
        teach.Scene05 = scenes[4];
        teach.Scene06 = scenes[5];
        teach.Scene07 = scenes[6];
        teach.Scene08 = scenes[7];
        // Listed in page order under the names the script declares, so button Page3 calls
        // LoadScen03 and Page2 calls LoadScen2.
        UnityAction[] loads = { teach.LoadScen01, teach.LoadScen2, teach.LoadScen03, teach.LoadScen04, teach.LoadScen05, teach.LoadScen06, teach.LoadScen07, teach.LoadScen08 };
        for (int i = 0; i < 8; i++)
        {
            Button(Obj("Page" + (i + 1), canvas), "第" + (i + 1) + "页", loads[i]);
        }
        Button(Obj("MainMenu", canvas), "返回主菜单", teach.LoadMainMeun);
    }

    // Start runs in the order the components are added, so the card table and the save load first,
    // then the effects, the turn, the player, and last BattleManager, whose Start draws the first hand.
    private static void Battle()
    {
        DataManagerObject();
        EffectDataManager effects = Obj("EffectDataManager").AddComponent<EffectDataManager>();
        effects.cardEffectData = Data("CardEffect.txt");
        TurnManager turnManager = Obj("TurnManager").AddComponent<TurnManager>();
        // DrawCard shares the TurnManager object and is wired into both TurnManager and, below,
        // BattleManager.
        DrawCard drawCard = turnManager.gameObject.AddComponent<DrawCard>();
        turnManager.DrawCard = drawCard;
        PlayerManager playerManager = Obj("PlayerManager").AddComponent<PlayerManager>();
        GameObject canvas = Obj("Canvas");
        PlayerUI(playerManager, canvas);
        // Added only after PlayerUI has built the Player object it sits on.
        playerManager.Player.AddComponent<PlayerZoomUI>();
        TestGamePhase phase = Obj("Phase", canvas, -600, 300).AddComponent<TestGamePhase>();
        phase._gamePhase = phase.gameObject.AddComponent<TextMeshProUGUI>();
        EnemyManager enemyManager = Obj("EnemyManager").AddComponent<EnemyManager>();
        enemyManager.SEA01 = enemyManager.gameObject.AddComponent<SEA01>();
        GameEndManager gameEnd = Obj("GameEndManager").AddComponent<GameEndManager>();
        StopGameManager stop = Obj("StopGameManager").AddComponent<StopGameManager>();
        BattleManager battle = Obj("BattleManager").AddComponent<BattleManager>();

        // Nine enemy prefabs. Index i becomes the ID and picks names[i] and hps[i], so ID 8, with
        // 180 HP, is the only boss and the rest are nomo.
        string[] names = { "触手怪", "巨钳蟹", "石像守卫", "珊瑚巨人", "潮汐祭司", "鱼人", "溺亡水手", "海蛇", "深渊之主" };
        int[] hps = { 45, 50, 55, 50, 60, 25, 35, 35, 180 };
        enemyManager.EnemyPrefabList = new List<GameObject>();
        for (int i = 0; i < names.Length; i++)
        {
            enemyManager.EnemyPrefabList.Add(EnemyPrefab(i, names[i], hps[i], i == 8 ? EnemyType.boss : EnemyType.nomo));
        }
        battle.enemyGrid = Obj("EnemyGrid", canvas, 300, 0).transform;
        battle.EnemyManager = enemyManager;
        battle.DrawCard = drawCard;
        battle.canvas = canvas;
        // As prefabs the arrows never tick. A copy made with Instantiate gets Awake at once, then
        // Start and Update on later frames.
        battle.attackArrowPrefab = Engine.Prefab("AttackArrow");
        battle.attackArrowPrefab.AddComponent<Arrow>();
        battle.defenceArrowPrefab = Engine.Prefab("DefenceArrow");
        battle.defenceArrowPrefab.AddComponent<Arrow>();
        battle.EnergyShow = Tmp("Energy", canvas, -600, -150);
        battle.HandCard = Obj("HandCard", canvas, 0, -300);
        battle.PlayerHandCard = battle.HandCard.transform;
        battle.DrawCardPile = Obj("DrawCardPile", canvas, -600, -300);
        battle.DisCardPile = Obj("DisCardPile", canvas, 600, -300);
        // A single card prefab, with CardListSign and a ZoomUI of size 1.2, is shared by DrawCard
        // and BattleManager.
        drawCard.cardPrefab = CardPrefab("Card");
        drawCard.cardPrefab.AddComponent<CardListSign>();
        drawCard.cardPrefab.AddComponent<ZoomUI>().zoomSize = 1.2f;
        battle.cardPrefab = drawCard.cardPrefab;
        drawCard.Hand = battle.HandCard;
        drawCard.draw = battle.DrawCardPile;
        drawCard.dis = battle.DisCardPile;
        drawCard.PlayerHandCard = battle.HandCard.transform;
        drawCard.SetCardStart = battle.DrawCardPile.transform;
        drawCard.DisCard = battle.DisCardPile.transform;
        // The pile counters are text components on the pile objects themselves, so their text
        // prints on the DrawCardPile and DisCardPile lines of the screen.
        drawCard.DrawPile = battle.DrawCardPile.AddComponent<TextMeshProUGUI>();
        drawCard.DisCardPile = battle.DisCardPile.AddComponent<TextMeshProUGUI>();
        Button(Obj("EndTurn", canvas, 600, -150), "结束回合", turnManager.buttonTurnEnd);

        battle.winCanavas = Obj("WinCanvas", canvas);
        Label("Title", battle.winCanavas, "战斗胜利：选择一张卡牌");
        // CardBlock and Nomoal start at y -1000, far below the hand at -300; Center sits at the
        // win canvas's origin.
        gameEnd._cardBlock = Obj("CardBlock", battle.winCanavas, 0, -1000);
        gameEnd.cardBlock = gameEnd._cardBlock.transform;
        gameEnd.Center = Obj("Center", battle.winCanavas).transform;
        gameEnd.nomoal = Obj("Nomoal", battle.winCanavas, 0, -1000).transform;
        gameEnd.drawpile = battle.DrawCardPile.transform;
        gameEnd.Button = Obj("Skip", battle.winCanavas, 0, -200);
        Button(gameEnd.Button, "跳过", gameEnd.LosdScene);
        // Reward cards use their own prefab, with ChoseCardZoomUI instead of CardListSign and
        // ZoomUI.
        gameEnd.cardPrefab = CardPrefab("RewardCard");
        gameEnd.cardPrefab.AddComponent<ChoseCardZoomUI>();
        battle.loseCanavas = Obj("LoseCanvas", canvas);
        Label("Title", battle.loseCanavas, "战斗失败");
        // The lose and game-end canvases each hold a button named Restart. Find takes the first in
        // screen order, so "click Restart 2" reaches the second one only while both are active.
        Button(Obj("Restart", battle.loseCanavas), "重新开始", gameEnd.EndButton);
        battle.GamEndCanvas = Obj("GameEndCanvas", canvas);
        Label("Title", battle.GamEndCanvas, "通关！");
        Button(Obj("Restart", battle.GamEndCanvas), "重新开始", gameEnd.EndButton);
        battle.StopGameCanvas = Obj("StopGameCanvas", canvas);
        Label("Title", battle.StopGameCanvas, "暂停");
        Button(Obj("BackMenu", battle.StopGameCanvas), "返回主菜单", stop.BackMene);
        Button(Obj("Quit", battle.StopGameCanvas), "退出游戏", stop.SwitchScene);
    }

    // 示例场景: the project's own test and sample scripts, each with what it works on.
    private static void Samples()
    {
        GameObject canvas = Obj("Canvas");
        TestDemo demo = Obj("TestDemo", canvas).AddComponent<TestDemo>();
        demo.handSize = 3;
        demo.deckSize = 5;
        // The piles are children of TestDemo: hand at bottom centre, deck at left, discard at
        // right.
        demo.hand = Obj("Hand", demo.gameObject, 0, -300).AddComponent<TestCardsPile>();
        demo.deck = Obj("Deck", demo.gameObject, -600, -300).AddComponent<TestCardsPile>();
        demo.dis = Obj("Dis", demo.gameObject, 600, -300).AddComponent<TestCardsPile>();
        demo.cardPrefab = Engine.Prefab("Card");
        demo.cardPrefab.AddComponent<Image>().sprite = new Sprite();
        TestDoTween tween = Obj("TestDoTween", canvas).AddComponent<TestDoTween>();
        tween.test1 = Obj("Test1", canvas, 400, 200).transform;
        tween.test2 = Obj("Test2", canvas, -400, 200).transform;
        DropdownSample dropdowns = Obj("DropdownSample", canvas).AddComponent<DropdownSample>();
        // These fields are private, so Set writes them by reflection; the names must match the
        // script's field names exactly.
        Set(dropdowns, "text", Tmp("Result", dropdowns.gameObject, 0, 0));
        Set(dropdowns, "dropdownWithoutPlaceholder", Obj("Dropdown", dropdowns.gameObject).AddComponent<TMP_Dropdown>());
        TMP_Dropdown placeholder = Obj("DropdownWithPlaceholder", dropdowns.gameObject).AddComponent<TMP_Dropdown>();
        // This dropdown starts at -1, while the one without a placeholder keeps the default 0.
        placeholder.value = -1;
        Set(dropdowns, "dropdownWithPlaceholder", placeholder);
        Button(Obj("Submit", dropdowns.gameObject), "提交", dropdowns.OnButtonClick);
        // Typed text reaches these two fields through their validators, one character at a time in
        // Player.Type.
        Obj("DigitInput", canvas).AddComponent<TMP_InputField>().inputValidator = new TMP_DigitValidator();
        Obj("PhoneInput", canvas).AddComponent<TMP_InputField>().inputValidator = new TMP_PhoneNumberValidator();
    }

    // DataManager with CardCreat on the same object. CardCreat's own Start stays off, as DataManager.Start
    // loads the table; loading it twice would double the table and the saved deck's size.
    private static DataManager DataManagerObject()
    {
        GameObject go = Obj("DataManager");
        DataManager dataManager = go.AddComponent<DataManager>();
        dataManager.CardCreat = Cards(go);
        dataManager.TestData = Data("StartData.txt");
        // Creates one empty sprite for each non-empty CardData line that does not start with '#'.
        // A header line, three card lines and a final newline give 3 sprites, because the empty
        // piece after the last newline is dropped.
        dataManager.sprite = new Sprite[Array.FindAll(dataManager.CardCreat.CardData.text.Split('\n'), line => line.Length > 0 && line[0] != '#').Length];
        for (int i = 0; i < dataManager.sprite.Length; i++)
        {
            dataManager.sprite[i] = new Sprite();
        }
        return dataManager;
    }

    private static CardCreat Cards(GameObject go)
    {
        CardCreat cards = go.AddComponent<CardCreat>();
        // A disabled behaviour gets no Start or Update from Engine.Frame. Awake, if CardCreat has
        // one, has already run inside AddComponent.
        cards.enabled = false;
        cards.CardData = Data("CardData.txt");
        return cards;
    }

    private static void PlayerUI(PlayerManager playerManager, GameObject canvas)
    {
        // The player sits left of centre at -300,0, with shield text above at +80, HP below at -80
        // and SAN at -120.
        playerManager.Player = Obj("Player", canvas, -300, 0);
        Label("Name", playerManager.Player, "玩家");
        playerManager.ShieldShow = Tmp("Shield", playerManager.Player, 0, 80);
        // Shield is the shield text's own object, so switching it off hides the number as well.
        playerManager.Shield = playerManager.ShieldShow.gameObject;
        PlayerBloodControl blood = Obj("HP", playerManager.Player, 0, -80).AddComponent<PlayerBloodControl>();
        blood.HPShow = blood.gameObject.AddComponent<TextMeshProUGUI>();
        blood.HP = Obj("HPBar", blood.gameObject).AddComponent<Image>();
        playerManager.SANShow = Tmp("SAN", playerManager.Player, 0, -120);
        playerManager.SANShow.text = "10/10";
        playerManager.SANSet = Obj("SANBar", playerManager.SANShow.gameObject).AddComponent<Image>();
    }

    private static GameObject EnemyPrefab(int id, string name, int hp, EnemyType type)
    {
        // Built as a prefab, so its components get no Awake, Start or Update until cloned. The
        // GameObject keeps the name Enemy while the given name goes to EnemyBase's field and the
        // Name label, so Find("Enemy", 2) picks the second enemy on screen.
        GameObject enemy = Engine.Prefab("Enemy");
        EnemyBase enemyBase = enemy.AddComponent<EnemyBase>();
        enemyBase.ID = id;
        enemyBase.name = name;
        enemyBase.maxHp = hp;
        enemyBase.hp = hp;
        enemyBase.EnemyType = type;
        Label("Name", enemy, name);
        enemyBase.IntentText = Label("IntentText", enemy, "");
        // Label places the intent at the enemy's origin, so it is raised to y 120, above the
        // shield at 80.
        enemyBase.IntentText.transform.localPosition = new Vector3(0, 120, 0);
        enemyBase.shieldShow = Tmp("Shield", enemy, 0, 80);
        enemyBase.Shield = enemyBase.shieldShow.gameObject;
        BloodControl blood = enemy.AddComponent<BloodControl>();
        blood.EnemyBase = enemyBase;
        blood.HPShow = Tmp("HP", enemy, 0, -80);
        blood.HP = Obj("HPBar", blood.HPShow.gameObject).AddComponent<Image>();
        enemy.AddComponent<EnemyZoomUI>();
        return enemy;
    }

    private static GameObject CardPrefab(string name)
    {
        GameObject card = Engine.Prefab(name);
        CardDisPlay display = card.AddComponent<CardDisPlay>();
        display.name = Label("Name", card, "");
        display.effect = Label("Effect", card, "");
        display.cost = Tmp("Cost", card, 0, 0);
        display.image = Obj("Image", card).AddComponent<Image>();
        return card;
    }

    private static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            // Parents first, then sets localPosition, so x and y are offsets from the parent. With
            // a null parent the object stays a root; the constructor has already added it to
            // Engine.objects.
            go.transform.SetParent(parent.transform, false);
        }
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    private static Text Label(string name, GameObject parent, string text)
    {
        Text label = Obj(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    private static TextMeshProUGUI Tmp(string name, GameObject parent, float x, float y)
    {
        return Obj(name, parent, x, y).AddComponent<TextMeshProUGUI>();
    }

    private static void Button(GameObject go, string text, UnityAction onClick)
    {
        // The caption goes on the button object itself, so Screen prints it on that line; Find
        // matches the object's name, not the caption.
        go.AddComponent<Text>().text = text;
        go.AddComponent<Button>().onClick.AddListener(onClick);
    }

    // A private [SerializeField] field, set as the scene file would set it.
    private static void Set(object target, string field, object value)
    {
        // Finds private fields of the target's own class but not those of its base classes. For an
        // unknown name GetField returns null, and SetValue then throws a NullReferenceException.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }
}
