/*
 * Lists each added card and reparents it under the pile, keeping its local position as an offset
 * from the pile.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// TestDemo 的牌堆：加入的卡牌记录在列表里，并放到牌堆物体下。
/// </summary>
public class TestCardsPile : MonoBehaviour
{
    public List<GameObject> cards = new List<GameObject>();

    public void Add(GameObject card)
    {
        cards.Add(card);
        card.transform.SetParent(transform, false);
    }
}
