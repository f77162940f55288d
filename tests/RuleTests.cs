/*
 * Checks core game rules. Some tests build components on bare GameObjects and call them directly.
 * Others write road and player saves into the per-test folder through SceneTest helpers and then
 * start scene 2. The rules covered are shields absorbing damage, loading the card and effect
 * tables, draw limits, and the debug reset of player data.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

public class RuleTests : SceneTest
{
    [Fact]
    public void TheShieldTakesDamageBeforeHpForEnemyAndPlayer()
    {
        EnemyBase enemy = new GameObject("Enemy").AddComponent<EnemyBase>();
        enemy.Shield = new GameObject("Shield");
        enemy.shieldShow = enemy.Shield.AddComponent<TextMeshProUGUI>();
        enemy.hp = 30;
        enemy.SetShieldCount(5);
        // Five shield absorbs five of the eight damage, so the remaining 3 comes off HP: 30
        // becomes 27.
        enemy.damageCount(8);
        Assert.Equal((0, 27), (enemy.ShieldCount, enemy.hp));
        enemy.SetShieldCount(10);
        // A hit smaller than the shield only lowers the shield, from 10 to 6, and leaves HP
        // unchanged.
        enemy.damageCount(4);
        Assert.Equal((6, 27), (enemy.ShieldCount, enemy.hp));

        PlayerManager player = new GameObject("PlayerManager").AddComponent<PlayerManager>();
        player.Shield = new GameObject("Shield");
        player.ShieldShow = player.Shield.AddComponent<TextMeshProUGUI>();
        (player.HP, player.maxHP) = (50, 80);
        player.SetShieldCount(4);
        player.damageCount(7);
        // Seven damage empties the shield of 4, and 3 reaches HP (50 to 47). The emptied shield
        // object is then hidden.
        Assert.Equal((0, 47, false), (player.ShieldCount, player.HP, player.Shield.activeSelf));
        // Negative hurt heals, and the result is capped at maxHP: 47 + 40 would be 87, so HP ends
        // at 80.
        player.getHurt(-40);
        Assert.Equal(80, player.HP);
    }

    [Fact]
    public void TheCardTableLoadsInIdOrderWithoutItsHeader()
    {
        CardCreat cards = new GameObject("Cards").AddComponent<CardCreat>();
        cards.CardData = Scenes.Data("CardData.txt");
        cards.LoadCardDate();
        // The header row yields no card, and IDs run from 0 to 7 in table order.
        Assert.Equal(Enumerable.Range(0, 8), cards.cards.Select(c => c.ID));
        Assert.Equal(new[] { "打击", "防御" }, cards.cards.Take(2).Select(c => c.name));
        Assert.IsType<AttackCard>(cards.cards[Strike]);
        Assert.IsType<DefenceCard>(cards.cards[Defend]);
        Assert.Equal("造成2次7点伤害", ((AttackCard)cards.CopyCard(Combo)).effect);
        // CopyCard gives a new instance that carries the same effect text.
        Assert.NotSame(cards.cards[Combo], cards.CopyCard(Combo));
    }

    [Fact]
    public void TheEffectTableHasOneEffectPerCard()
    {
        EffectDataManager effects = new GameObject("Effects").AddComponent<EffectDataManager>();
        // Saved with a newline at its end, as editors do.
        effects.cardEffectData = new TextAsset(Scenes.Data("CardEffect.txt").text + "\n");
        effects.LoadEffectData();
        Assert.Equal(8, effects.effects.Count);
        Assert.Equal((2, 7), (effects.effects[Combo].attackCount, effects.effects[Combo].attackNumber));
        Assert.Equal((6, 1), (effects.effects[Bandage].BloodNumber, effects.effects[Bandage].IsComsume));
        Assert.Equal(2, effects.effects[Tear].setWoundNumber);
    }

    [Fact]
    public void DrawingStopsAtTenCardsAndWhenBothPilesAreEmpty()
    {
        // With twelve Strikes, drawing stops once ten are in hand, leaving two in the deck.
        Battle(1, 12, 0, 0, 0, 0, 0, 0, 0);
        DrawCard draw = BattleManager.Instance.DrawCard;
        for (int i = 0; i < 8; i++)
        {
            draw.BattleDrawCard();
        }
        Assert.Equal((10, 2), (draw.HandCardShow.Count, draw.playerDeckList.Count));
        // With six cards, a second draw finds both piles empty and changes nothing.
        Battle(1, 6, 0, 0, 0, 0, 0, 0, 0);
        draw = BattleManager.Instance.DrawCard;
        draw.BattleDrawCard();
        draw.BattleDrawCard();
        Assert.Equal((6, 0, 0), (draw.HandCardShow.Count, draw.playerDeckList.Count, draw.playerDiscardList.Count));
    }

    [Fact]
    public void TheDebugResetLoadsAndSavesTheStartData()
    {
        SaveRoad(1);
        SavePlayer(50, 2, 0, 3, 0, 0, 0, 0, 0);
        Player.Start(2);
        DataManager data = DataManager.Instance;
        // The saved stage-1 data and the 50-HP player are replaced with the start data. That data
        // is then written back to playerData.txt.
        data.test();
        Assert.Equal((100, 80, 80), (data.playCoins, data.HP, data.MaxHP));
        Assert.Equal(new[] { 5, 4, 1, 1, 1, 1, 1, 1 }, data.playerDeck);
        Assert.Contains("\"playerDeck\":[5,4,1,1,1,1,1,1]", Read("playerData.txt"));
    }
}
