/*
 * Serializable player state: a deck of int entries plus current and maximum HP.
 */
using UnityEngine;

[System.Serializable]
public struct PlayerData
{
    /// <summary>
    /// Array is a reference, so copies of this struct share one deck.
    /// </summary>
    public int[] playerDeck;
    public int HP;
    public int maxHP;
}
