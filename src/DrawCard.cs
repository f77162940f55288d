/*
 * Runs the player's cards in battle through three lists (draw pile, discard pile, hand), with
 * HandCardShow holding one spawned card object per hand entry in the same order. ReadDeck expands
 * DataManager's per-ID counts into card copies, BattleDrawCard moves the top card into hand and
 * refills an empty draw pile from the discards, useCard removes the card BattleManager has
 * selected, and turnEndRemoveCard animates the hand away before calling TurnManager. Each object's
 * CardListSign.Sign must equal its index in both hand lists.
 */
using DG.Tweening;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class DrawCard : MonoBehaviour
{
    public List<Card> playerDeckList = new List<Card>();
    public List<Card> playerDiscardList = new List<Card>();
    public List<Card> playerHandCardList = new List<Card>();
    public List<GameObject> HandCardShow = new List<GameObject>();
    public GameObject Hand,draw,dis;
    public TextMeshProUGUI DrawPile, DisCardPile; //抽牌堆 ，弃牌堆
    public Transform PlayerHandCard; //手牌
    public Transform DisCard; //弃牌堆
    public Transform SetCardStart; //抽牌起始地点
    public GameObject cardPrefab;
    private int GameStartDrawCard = 5; //游戏开始时 抽牌数
    private int ExtraBattleDrawCard = 5; //回合开始抽牌数
    private int maxHandCard = 10; //手牌上限
    /// <summary>
    /// Never assigned, so it stays 0 and turn end discards the whole hand.
    /// </summary>
    private int maxReserveHandCard; //保留手牌上限
    public void BattleDrawCard()
    {

        // Draws nothing at the ten-card hand limit, or when both piles are empty.
        if (playerHandCardList.Count >= maxHandCard)
        {
            return;
        }
        if (playerDeckList.Count == 0) //抽牌堆没牌时，洗牌
        {
            if (playerDiscardList.Count==0) //弃牌堆也没牌，停止抽牌
            {
                return;
            }
            else //抽牌堆没
            {
                battleShuffletDeck(); //洗牌
            }
        }
        GameObject card = Instantiate(cardPrefab, PlayerHandCard);
        card.GetComponent<CardDisPlay>().Card = playerDeckList[0];
        HandCardShow.Add(card);
        playerHandCardList.Add(playerDeckList[0]);
        playerDeckList.RemoveAt(0);
        // The new object is last in HandCardShow, so its Sign, Count-1, also matches its position
        // in playerHandCardList.
        HandCardShow[HandCardShow.Count - 1].GetComponent<CardListSign>().Sign = HandCardShow.Count - 1;
        // The near-instant scale to 0 hides the card, which then grows to full size over 0.25
        // seconds.
        card.transform.DOScale(0f, 0.01f).OnComplete(() =>
        {
            card.transform.DOScale(1f, 0.25f).SetEase(Ease.InCirc);
        });
        setDrawPileCount();

    }

    public void battleShuffletDeck() //洗牌
    {
        // Only called when the draw pile is empty, so the shuffled pile is exactly the old
        // discards.
        while (playerDiscardList.Count > 0)
        {
            playerDeckList.Add(playerDiscardList[0]);
            playerDiscardList.RemoveAt(0);
        }
        setDisCardPileCount();
        setDrawPileCount();
        shuffletDeck();
    }
    public void turnEndRemoveCard()
    {
        Sequence sequence = DOTween.Sequence();
        foreach (GameObject a in HandCardShow)
        {
            // Appended tweens play one after another at 0.2 seconds each, so a five-card hand
            // takes one second.
            sequence.Append(a.transform.DOMove(DisCard.position, 0.2f, false));
            
        }
        sequence.OnComplete(() =>
        {
            // Discards from the front until maxReserveHandCard cards remain; with 3 cards and a
            // limit of 0 it runs three times, and TurnManager advances only after the animation
            // ends.
            for (int i = playerHandCardList.Count; i > maxReserveHandCard; i--)
            {
                playerDiscardList.Add(playerHandCardList[0]);
                Destroy(HandCardShow[0]);
                HandCardShow.RemoveAt(0);
                playerHandCardList.RemoveAt(0);
            }
            setDisCardPileCount();
            TurnManager.Instance.turnEnd();
        });
           
    }
   public void useCard() //使用卡牌之后，卡牌实际效果的处理
    {
        int CardID = BattleManager.Instance.thisCard.GetComponent<CardDisPlay>().Card.ID;
        // Effects are indexed by card ID; IsComsume 0 sends the card to the discard pile, and any
        // other value takes it out of the battle.
        if(EffectDataManager.Instance.effects[CardID].IsComsume==0)
        {
            playerDiscardList.Add(playerHandCardList[BattleManager.Instance.thisCard.GetComponent<CardListSign>().Sign]); //添加到弃牌堆
        }
        // Sign is the card's position in both hand lists; SetCardListCount then renumbers the
        // remaining objects so later Signs stay valid.
        playerHandCardList.RemoveAt(BattleManager.Instance.thisCard.GetComponent<CardListSign>().Sign); //删除手牌区这张牌

        Destroy(HandCardShow[BattleManager.Instance.thisCard.GetComponent<CardListSign>().Sign]); //销毁这张卡牌的物体
        HandCardShow.RemoveAt(BattleManager.Instance.thisCard.GetComponent<CardListSign>().Sign); //从手牌列表中移出

        BattleManager.Instance.thisCard = null;
        SetCardListCount();
        setDisCardPileCount();
    }
    public void SetCardListCount() //重设排列顺序
    {

        for (int i = 0; i < HandCardShow.Count; i++)
        {
            HandCardShow[i].GetComponent<CardListSign>().Sign = i;
        }
    }
    public void turnStartDrawCard()
    {
        for (int i = 0; i < ExtraBattleDrawCard; i++)
        {
            BattleDrawCard();
        }
        setDrawPileCount();
    }
    public void shuffletDeck()
    {
        for (int i = 0; i < playerDeckList.Count; i++) //洗牌
        {
            int random = Random.Range(0, playerDeckList.Count);
            Card temp = playerDeckList[i];
            playerDeckList[i] = playerDeckList[random];
            playerDeckList[random] = temp;
        }



    }
    public void ReadDeck() //检索卡表  并生成牌组
    {
        if (DataManager.Instance.playerDeck.Length > 0)
        {

            for (int i = 0; i < DataManager.Instance.playerDeck.Length; i++)
            {
                if (DataManager.Instance.playerDeck[i] > 0)
                {
                    int Num = DataManager.Instance.playerDeck[i];
                    // Adds Num separate copies of catalogue entry i, so a count of 3 for card 2
                    // adds three card objects.
                    for (int j = 0; j < Num; j++)
                    {
                        playerDeckList.Add(DataManager.Instance.CardCreat.CopyCard(i));
                    }
                }
            }

        }
    }


    public void setDrawPileCount()
    {
        DrawPile.text = playerDeckList.Count.ToString();
    }
    public void setDisCardPileCount()
    {
        DisCardPile.text = playerDiscardList.Count.ToString();
    }
    public void _setGameStartDrawCard(int x)
    {
        GameStartDrawCard += x;
    }
    public void _setExtraBattleDrawCard(int x)
    {
        ExtraBattleDrawCard += x;
    }
    public int _getStartDrawCard()
    {
        return GameStartDrawCard;
    }

}
