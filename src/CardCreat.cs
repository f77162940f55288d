/*
 * Builds the card catalogue from a comma-separated text asset and hands out cards from it.
 * LoadCardDate appends one AttackCard or DefenceCard per matching row, and CopyCard indexes the
 * list by id, so a card's list position must equal the ID in its row for lookups elsewhere to
 * match. RandenCard picks any catalogue entry at random, and CopyCard returns a new object of the
 * same subclass.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;     //引入文件操作命名空间
using System;
using UnityEngine.UI;
public class CardCreat: MonoBehaviour
{
    public TextAsset CardData;
    public List<Card> cards = new List<Card>();
    public void Start()
    {
        LoadCardDate();
    }
    public void LoadCardDate()
    {
        // Rows are split on '\n' only, so a '\r' left by Windows line endings stays on the last
        // field.
        string[] linesData = CardData.text.Split('\n');
        foreach (string LineData in linesData)
        {
            string[] LineTextDataList = LineData.Split(',');
            // A row whose first field is exactly "#" is skipped; blank rows and unknown first
            // fields fall through every branch and add nothing.
            if (LineTextDataList[0] == "#")
            {
                continue;
            }
            else if (LineTextDataList[0] == "AttackCard")
            {
                // Columns are type, id, cost, name, effect; a row of either type with fewer than
                // five fields throws IndexOutOfRange, and a non-numeric id or cost throws
                // FormatException.
                int id = int.Parse(LineTextDataList[1]);
                int cost = int.Parse(LineTextDataList[2]);
                string name = LineTextDataList[3];
                string effect = LineTextDataList[4];
                AttackCard card = new AttackCard(id,name,cost,effect);
                cards.Add(card);

            }
            else if (LineTextDataList[0] == "DefenceCard")
            {
                int id = int.Parse(LineTextDataList[1]);
                int cost = int.Parse(LineTextDataList[2]);
                string name = LineTextDataList[3];
                string effect = LineTextDataList[4];
                DefenceCard card = new DefenceCard(id, name, cost, effect);
                cards.Add(card);

            }

        }
    }

    public void Test()
    {
        foreach(Card card in cards)
        {
            Debug.Log("检测到卡牌："+card.name);
        }
    }

    public Card RandenCard()
    {
        // The int overload excludes the upper bound, so the index runs from 0 to Count-1.
        return cards[UnityEngine.Random.Range(0, cards.Count)];
    }
    public Card CopyCard(int id)
    {
        // Starts as a plain Card so an entry of neither subclass still copies; the new ID is the
        // index passed in, not the stored card's ID.
        Card NewCard = new Card(id,cards[id].name,cards[id].cost); 
        if (cards[id] is AttackCard )
        {
            AttackCard card = cards[id] as AttackCard;
            NewCard = new AttackCard(id,card.name,card.cost,card.effect);
        }
        else if (cards[id] is DefenceCard )
        {
            DefenceCard card = cards[id] as DefenceCard;
            NewCard = new DefenceCard(id, card.name, card.cost, card.effect);
        }
        return NewCard;
    }
}
