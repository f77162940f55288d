/*
 * xUnit tests that drive the card battle through the SceneTest helpers. They open a scene or a
 * battle, feed input commands through Do (clicks, hovers, key presses and waits), then check shown
 * texts, saved files and the manager singletons. Battle takes the stage and then eight card counts
 * indexed by card ID, the same layout as the saved playerDeck. BattleTests checks the first turn,
 * enemy choice, choosing and playing cards, and the end of a turn. EndOfBattleTests checks intent
 * patterns, pausing, winning, skipping, losing and a whole route. Tests often set manager fields
 * directly to force the case they check.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

public class BattleTests : SceneTest
{
    [Fact]
    public void NewGameOpensTheFirstBattle()
    {
        Player.Start(0);
        Do("click NewGame");
        Assert.Equal(2, Engine.CurrentScene);
        // An index picks among objects that share a name. Name 2 and HP 2 are the enemy's, beside
        // the player's 80/80.
        Assert.Equal((5, "鱼人"), (Enemy.ID, Shown("Name", 2)));
        // Enemy 5 shows either intent, so both are accepted; the same pair is its row in the
        // intent patterns below.
        Assert.Contains(Shown("IntentText"), new[] { "攻击：8", "防御:12" });
        Assert.Equal((1, GamePhase.playerAction), (TurnManager.Instance.TurnCount, TurnManager.Instance.GamePhase));
        // The start deck has 15 cards. Five are dealt, leaving 10 to draw and none discarded, with
        // the full 3 energy.
        Assert.Equal(new[] { "3", "10", "0", "80/80", "25/25", "playerAction" },
            new[] { Shown("Energy"), Shown("DrawCardPile"), Shown("DisCardPile"), Shown("HP"), Shown("HP", 2), Shown("Phase") });
        Assert.Equal(5, BattleManager.Instance.DrawCard.HandCardShow.Count);
        Assert.Null(Player.Find("Shield"));
        DrawCard draw = BattleManager.Instance.DrawCard;
        // Draw pile plus hand is the whole deck here. Counting card IDs 0 to 7 over both must
        // therefore give the start counts that NewGame writes.
        int[] counts = new int[8];
        foreach (Card card in draw.playerDeckList.Concat(draw.playerHandCardList))
        {
            counts[card.ID]++;
        }
        Assert.Equal(new[] { 5, 4, 1, 1, 1, 1, 1, 1 }, counts);
    }

    [Fact]
    public void TheStageChoosesTheEnemy()
    {
        // Stages 2 to 5 give enemy 6 or 7, stages 6 to 12 one of enemies 0 to 4, and stage 13
        // enemy 8. Of these stages, only 13 gives a boss.
        foreach ((int stage, int[] ids) in new[] { (2, new[] { 6, 7 }), (5, new[] { 6, 7 }), (6, new[] { 0, 1, 2, 3, 4 }), (12, new[] { 0, 1, 2, 3, 4 }), (13, new[] { 8 }) })
        {
            Battle(stage, 5, 5, 0, 0, 0, 0, 0, 0);
            Assert.Contains(Enemy.ID, ids);
            Assert.Equal(Enemy.EnemyType == EnemyType.boss, stage == 13);
        }
    }

    [Fact]
    public void ChoosingACardZoomsMarksTheTargetAndRightClickDropsIt()
    {
        // Five copies of card 2, the 连击 of the comment below, at 2 energy each. After one is
        // played, 1 of the 3 energy is left.
        Battle(1, 0, 0, 5, 0, 0, 0, 0, 0);
        Do("hover Card 2");
        // Hovering zooms a card to 1.2; hovering another card puts it back to one.
        Assert.Equal(1.2f, Find<Transform>("Card", 2).localScale.x);
        Do("hover Card 1");
        Assert.Equal(Vector3.one, Find<Transform>("Card", 2).localScale);
        Do("click Card 1");
        // Choosing a card stores it as thisCard, shows the arrow and makes the enemy a target.
        // Clicking the enemy then plays it.
        Assert.Same(Player.Find("Card", 1), BattleManager.Instance.thisCard);
        Assert.NotNull(Player.Find("AttackArrow"));
        Assert.True(Enemy.IsAttackable);
        Do("click Enemy");
        // 连击 costs 2 and one energy is left: the next one is not chosen.
        Do("click Card 1");
        Assert.Null(BattleManager.Instance.thisCard);
        Assert.Null(Player.Find("AttackArrow"));
        // With 2 energy the card can be chosen again. A right click drops it, removes the arrow
        // and makes the enemy untargetable again.
        BattleManager.Instance.Energy = 2;
        Do("click Card 1", "rightclick");
        Assert.Null(BattleManager.Instance.thisCard);
        Assert.Null(Player.Find("AttackArrow"));
        Assert.False(Enemy.IsAttackable);
    }

    [Fact]
    public void AnAttackCardHitsThroughTheShieldWithBrokenAdded()
    {
        // Three 打击 and two 吸血, card IDs 0 and 7.
        Battle(6, 3, 0, 0, 0, 0, 0, 0, 2);
        int hp = Enemy.hp;
        Enemy.SetShieldCount(3);
        PlayerManager.Instance.broken = 2;
        Play("打击", "Enemy");
        // Shield 3 plus 5 lost HP makes 8 damage, the broken 2 included. The shield is used up
        // before HP.
        Assert.Equal((0, hp - 5), (Enemy.ShieldCount, Enemy.hp));
        // 打击 cost 1 of the 3 energy and went to the discard pile, leaving 4 in hand.
        Assert.Equal(("2", "1", 4), (Shown("Energy"), Shown("DisCardPile"), BattleManager.Instance.DrawCard.HandCardShow.Count));
        PlayerManager.Instance.HP = 70;
        Play("吸血", "Enemy");
        // 吸血 takes 7 more HP, 12 in all, and heals the player 3, from 70 to 73.
        Assert.Equal((hp - 12, 73), (Enemy.hp, PlayerManager.Instance.HP));
        Assert.False(Enemy.IsAttackable);
    }

    [Fact]
    public void DefenceCardsShieldDrawHealAndAConsumableIsGone()
    {
        // Four cards, IDs 1, 4, 5 and 6, are all dealt at once, so the draw pile starts empty.
        Battle(1, 0, 1, 0, 0, 1, 1, 1, 0);
        Play("蓄势", "Player");
        // 蓄势 gives 3 shield and 2 broken, and the shield count is shown as text.
        Assert.Equal((3, 2, "3"), (PlayerManager.Instance.ShieldCount, PlayerManager.Instance.broken, Shown("Shield")));
        PlayerManager.Instance.HP = 70;
        PlayerManager.Instance.SAN = 5;
        Play("冥想", "Player");
        // 冥想 raises SAN from 5 to 8. The hand goes from 3 to 2 when it is played and back to 3
        // with the card it draws.
        Assert.Equal((8, 3), (PlayerManager.Instance.SAN, BattleManager.Instance.DrawCard.HandCardShow.Count));
        Play("包扎", "Player");
        // 包扎 heals 6, from 70 to 76, and the three plays have used 2 of the 3 energy.
        Assert.Equal((76, 1), (PlayerManager.Instance.HP, BattleManager.Instance.Energy));
        DrawCard draw = BattleManager.Instance.DrawCard;
        // 冥想's draw found the draw pile empty and shuffled 蓄势 back from the discard pile.
        Assert.Equal(new[] { "冥想" }, draw.playerDiscardList.Select(c => c.name));
        // The hand is compared after an ordinal sort. 包扎 appears in no pile and not in the hand,
        // as a consumable is gone once played.
        Assert.Equal(new[] { "蓄势", "防御" }, draw.playerHandCardList.Select(c => c.name).OrderBy(n => n, System.StringComparer.Ordinal));
        // Hand signs are renumbered from 0 after cards leave, so the two cards left carry 0 and 1.
        Assert.Equal(new[] { 0, 1 }, draw.HandCardShow.Select(c => c.GetComponent<CardListSign>().Sign));
    }

    [Fact]
    public void ClickingTheWrongTargetDoesNothing()
    {
        // Neither card does anything on the wrong target: no damage, no shield, no energy spent
        // and all 5 cards kept.
        Battle(1, 5, 5, 0, 0, 0, 0, 0, 0);
        int hp = Enemy.hp;
        Play("打击", "Player");
        // The right click drops any choice the wrong target left, before 防御 is chosen.
        Do("rightclick");
        Play("防御", "Enemy");
        Assert.Equal((hp, 0, "3"), (Enemy.hp, PlayerManager.Instance.ShieldCount, Shown("Energy")));
        Assert.Equal(5, BattleManager.Instance.DrawCard.HandCardShow.Count);
    }

    [Fact]
    public void EndTurnRunsTheEnemyTurnAndStartsTheNextOne()
    {
        Battle(1, 3, 3, 0, 0, 0, 0, 0, 0);
        // 防御 gives the player the 5 shield that the comment below counts on.
        Play("防御", "Player");
        Enemy.SetShieldCount(4);
        EnemyManager enemy = EnemyManager.Instance;
        (enemy.DamageCount, enemy.DamageNumber, enemy.BrokenCount, enemy.getshield) = (3, 5, 2, 0);
        Do("click EndTurn");
        // Three hits of 5 + curse 2 against shield 5: 5 absorbed, 16 reach HP.
        Assert.Equal((64, 0), (PlayerManager.Instance.HP, PlayerManager.Instance.ShieldCount));
        // The enemy's 4 shield is gone after the round, while its 25 HP is untouched.
        Assert.Equal((0, 25), (Enemy.ShieldCount, Enemy.hp));
        Assert.Equal((2, 8, "3"), (TurnManager.Instance.TurnCount, PlayerManager.Instance.SAN, Shown("Energy")));
        // Five in hand: one from the draw pile, then the discard pile shuffled back.
        Assert.Equal(("1", "0", 5), (Shown("DrawCardPile"), Shown("DisCardPile"), BattleManager.Instance.DrawCard.HandCardShow.Count));
        Assert.Contains(Shown("IntentText"), new[] { "攻击：8", "防御:12" });

        (enemy.DamageCount, enemy.getshield, enemy.getBroken) = (0, 6, 1);
        // Second round: no attack, 6 shield for the enemy, its broken count up 1 from 2 to 3, and
        // SAN down 2 from 8 to 6.
        Do("click EndTurn");
        Assert.Equal((6, 3, 6), (Enemy.ShieldCount, enemy.BrokenCount, PlayerManager.Instance.SAN));
        (enemy.DamageCount, enemy.getshield, enemy.getBroken, PlayerManager.Instance.SAN) = (0, 0, 0, 2);
        // Attack, shield and broken gains are zeroed and SAN set to 2, so the third round's HP
        // changes come only from SAN running out.
        Do("click EndTurn");
        // SAN at 0 refills; the player loses 2 and the enemy's shield takes the 5.
        Assert.Equal((10, 62, 25), (PlayerManager.Instance.SAN, PlayerManager.Instance.HP, Enemy.hp));
    }

    [Fact]
    public void EndTurnDoesNothingOutsideTheActionPhase()
    {
        Battle(1, 5, 5, 0, 0, 0, 0, 0, 0);
        // Outside playerAction the EndTurn click is ignored: turn count, phase and energy stay as
        // they were.
        TurnManager.Instance.GamePhase = GamePhase.enemyAction;
        Do("click EndTurn");
        Assert.Equal((1, GamePhase.enemyAction, "3"), (TurnManager.Instance.TurnCount, TurnManager.Instance.GamePhase, Shown("Energy")));
    }
}

public class EndOfBattleTests : SceneTest
{
    [Fact]
    public void EachEnemyShowsItsIntentPattern()
    {
        // One row per enemy ID. A one-entry row must match on every turn. Longer rows give the
        // turns in order, and their last entry repeats. A trailing | lets the intent text be
        // empty.
        string[][] patterns =
        {
            new[] { "攻击：\\d+|防御:1\\d|获得破灭3|" },
            new[] { "攻击：3x5|攻击：10  防御：10|回复15" },
            new[] { "防御:15", "防御:16", "防御:17", "攻击：3x2", "防御:18" },
            new[] { "防御:15", "防御:15", "防御:16", "攻击：1", "防御:18" },
            new[] { "攻击：20", "攻击：25", "获得破灭3", "攻击：2x8", "获得破灭3" },
            new[] { "攻击：8|防御:12" },
            new[] { "回复15|获得破灭1|攻击：5|攻击：\\dx5|" },
            new[] { "攻击：2x4", "获得破灭2", "攻击：2x4", "获得破灭2", "攻击：2x4" },
            new[] { "获得破灭6", "攻击：3x3  防御：66", "回复20", "攻击：42" }
        };
        // A stage that can give each enemy ID, by index: enemies 0 to 4 from stage 6, 5 from 1, 6
        // and 7 from 2, and 8 from 13.
        int[] stages = { 6, 6, 6, 6, 6, 1, 2, 2, 13 };
        for (int id = 0; id < 9; id++)
        {
            // The stage picks among several enemies at random: open it again until this one comes.
            do
            {
                Battle(stages[id], 0, 10, 0, 0, 0, 0, 0, 0);
            }
            while (Enemy.ID != id);
            // At least three turns per enemy, and more where its row is longer: five for enemy 2
            // and four for enemy 8.
            for (int turn = 0; turn < System.Math.Max(3, patterns[id].Length); turn++)
            {
                Assert.Matches("^(" + patterns[id][System.Math.Min(turn, patterns[id].Length - 1)] + ")$", Shown("IntentText"));
                // The boss attacks for 42 once the player is at 60 HP or below.
                PlayerManager.Instance.HP = id == 8 ? 60 : 80;
                Do("click EndTurn");
            }
        }
    }

    [Fact]
    public void EscapePausesAndResumes()
    {
        Battle(1, 5, 5, 0, 0, 0, 0, 0, 0);
        Do("key Escape");
        Assert.NotNull(Player.Find("StopGameCanvas"));
        // Pausing lowers the hand to y −600 and moves the piles to x −400 and 400. Resuming
        // restores −300, −600 and 600.
        Assert.Equal((-600f, -400f, 400f), (Find<Transform>("HandCard").position.y, Find<Transform>("DrawCardPile").position.x, Find<Transform>("DisCardPile").position.x));
        Do("key Escape");
        Assert.Null(Player.Find("StopGameCanvas"));
        Assert.Equal((-300f, -600f, 600f), (Find<Transform>("HandCard").position.y, Find<Transform>("DrawCardPile").position.x, Find<Transform>("DisCardPile").position.x));
        // BackMenu returns to scene 0. Starting scene 2 anew then checks that Quit in the pause
        // menu requests quitting.
        Do("key Escape", "click BackMenu");
        Assert.Equal(0, Engine.CurrentScene);
        Player.Start(2);
        Do("key Escape", "click Quit");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void WinningOffersThreeRewardCardsAndTheChosenOneJoinsTheDeck()
    {
        Battle(2, 5, 5, 0, 0, 0, 0, 0, 0);
        Enemy.hp = 1;
        Play("打击", "Enemy");
        // Winning fills the reward block with three cards and brings it to y 0.
        Assert.Equal(3, Player.Find("CardBlock").transform.childCount);
        Assert.Equal(0f, Find<Transform>("CardBlock").position.y);
        Card reward = Find<CardDisPlay>("RewardCard", 2).Card;
        Assert.Equal(reward.name, Shown("Name", 8));
        Do("click RewardCard 2");
        Assert.Equal(1, Engine.CurrentScene);
        int[] deck = { 5, 5, 0, 0, 0, 0, 0, 0 };
        // The chosen card is added, at its own ID, to the 5,5 deck this battle started with.
        deck[reward.ID]++;
        Assert.Equal(deck, JsonUtility.FromJson<PlayerData>(Read("playerData.txt")).playerDeck);
        // A won battle keeps the stage count at 2, unlike the boss win and the loss below, which
        // leave 0.
        Assert.Contains("\"Count\":2", Read("RoadData.txt"));
    }

    [Fact]
    public void SkippingTheRewardSavesAndOpensTheMap()
    {
        Battle(2, 5, 5, 0, 0, 0, 0, 0, 0);
        PlayerManager.Instance.HP = 50;
        Enemy.hp = 0;
        // The wait lets the zero HP be acted on before Skip is clicked. Skipping saves HP 50 with
        // the deck unchanged and opens the map.
        Do("wait 0.1", "click Skip");
        Assert.Equal(1, Engine.CurrentScene);
        Assert.Equal("{\"playerDeck\":[5,5,0,0,0,0,0,0],\"HP\":50,\"maxHP\":80}", Read("playerData.txt"));
    }

    [Fact]
    public void BeatingTheBossEndsTheRoute()
    {
        Battle(13, 5, 5, 0, 0, 0, 0, 0, 0);
        Enemy.hp = 0;
        Do("wait 0.1");
        // Beating the stage 13 boss shows the game end screen instead of the reward screen, and
        // the stage count is left at 0.
        Assert.NotNull(Player.Find("GameEndCanvas"));
        Assert.Null(Player.Find("WinCanvas"));
        Assert.Contains("\"Count\":0", Read("RoadData.txt"));
    }

    [Fact]
    public void LosingEndsTheRouteAndItsButtonRestartsTheBattle()
    {
        Battle(3, 5, 5, 0, 0, 0, 0, 0, 0);
        PlayerManager.Instance.HP = 0;
        Do("wait 0.1");
        Assert.NotNull(Player.Find("LoseCanvas"));
        Assert.Null(Player.Find("WinCanvas"));
        Assert.Contains("\"Count\":0", Read("RoadData.txt"));
        // Restart reopens the battle with HP back at 80, though it had fallen to 0.
        Do("click Restart");
        Assert.Equal(2, Engine.CurrentScene);
        Assert.Equal(80, PlayerManager.Instance.HP);
    }

    [Fact]
    public void AWholeRouteCarriesHpAndDeckThroughTheSaves()
    {
        Player.Start(0);
        Do("click NewGame");
        // Stages 1 to 3 each lose 10 HP, so 80 falls to 50. Only stage 2 takes a reward card, so
        // the deck grows from 15 to 16.
        for (int stage = 1; stage <= 3; stage++)
        {
            Assert.Equal((2, stage), (Engine.CurrentScene, DataManager.Instance.LoadRoad()));
            PlayerManager.Instance.HP -= 10;
            Enemy.hp = 0;
            Do("wait 0.1", stage == 2 ? "click RewardCard 1" : "click Skip", "click Next");
        }
        // After stage 3 the map opens the rest site, scene 3.
        Assert.Equal(3, Engine.CurrentScene);
        Do("click Rest", "click Next");
        Assert.Equal((2, 5), (Engine.CurrentScene, DataManager.Instance.LoadRoad()));
        // Resting adds 30% of 80, which is 24, to 50 for 74. The next battle is stage 5.
        Assert.Equal((74, 80), (PlayerManager.Instance.HP, PlayerManager.Instance.maxHP));
        Assert.Equal(16, DataManager.Instance.playerDeck.Sum());
        // The 16-card deck is 11 cards in the draw pile plus 5 in hand.
        Assert.Equal(16, BattleManager.Instance.DrawCard.playerDeckList.Count + 5);
    }
}
