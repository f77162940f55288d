/*
 * Enumerates seven game phases, splitting player and enemy turns into start, action, end.
 */
using UnityEngine;

public enum GamePhase
{
    gameStart, playerTurnStart, playerAction, playerTurnEnd, enemyTurnStart, enemyAction, enemyTurnEnd
}
