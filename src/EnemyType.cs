/*
 * Declares three enemy categories as an enum: nomo, elite and boss.
 */
using UnityEngine;

public enum EnemyType
{
    nomo, elite, boss
}
