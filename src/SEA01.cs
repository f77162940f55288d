/*
 * Picks the current enemy's next intent and writes all five shared fields on EnemyManager: hit
 * count, damage per hit, shield, broken and heal. It then refreshes the intent text. setAction
 * maps enemy IDs 0 to 8 onto one pattern method each; any other ID changes nothing, so the
 * previous intent stays. Patterns decide by a random roll, by TurnManager.TurnCount, or both, and
 * some scale with count and count1, which persist on this component between calls and are only
 * ever increased here.
 */
using UnityEngine;

public class SEA01 : MonoBehaviour
{
    public EnemyBase EnemyBase;
    
    /// <summary>
    /// Shared by whichever pattern runs; each pattern below uses it to grow its attack or shield
    /// values.
    /// </summary>
    private int count;
    /// <summary>
    /// Read only by SetEA01, where it adds one to the shield for each defend chosen.
    /// </summary>
    private int count1;
    
    /// <summary>
    /// The ID comes from the spawned enemy's EnemyBase through EnemyManager.setEnemyAction, and
    /// every pattern ends by refreshing the intent text.
    /// </summary>
    public void setAction(int i)
    {
        switch (i)
        {
            case 0:
                SetEA01();
                break;
            case 1:
                SetEA02();
                break;
            case 2:
                SetEA03();
                break;
            case 3:
                SetEA04();
                break;
            case 4:
                SetEA05();
                break;
            case 5:
                SetEA06();
                break;
            case 6:
                SetEA07();
                break;
            case 7:
                SetEA08();
                break;
            case 8:
                SetEA09();
                break;
        }
    }
    
    /// <summary>
    /// The int max of Random.Range is exclusive, so the roll is 1 to 5. Rolls 1 and 2 attack (two
    /// chances in five), 3 and 4 defend with 10 plus count1 (10, 11, 12 on successive defends), and
    /// 5 gains broken.
    /// </summary>
    public void SetEA01()
    {
        int i = Random.Range(1, 6);
        if (i <= 2)
        {
            EnemyManager.Instance.DamageCount = 1;
            // Grows by 2 with each attack chosen: 2, 4, 6 and so on.
            EnemyManager.Instance.DamageNumber = 2 * (count + 1);
            EnemyManager.Instance.getshield = 0;
            EnemyManager.Instance.getBroken = 0;
            EnemyManager.Instance.getHP = 0;
            count++;
        }
        else if (i > 2 && i <= 4) //防御：10
        {
            EnemyManager.Instance.DamageCount = 0;
            EnemyManager.Instance.DamageNumber = 0;
            EnemyManager.Instance.getshield = 10 + count1;
            EnemyManager.Instance.getBroken = 0;
            EnemyManager.Instance.getHP = 0;
            count1++;
        }
        else //破灭：3
        {
            EnemyManager.Instance.DamageCount = 0;
            EnemyManager.Instance.DamageNumber = 0;
            EnemyManager.Instance.getshield = 0;
            EnemyManager.Instance.getBroken = 3;
            EnemyManager.Instance.getHP = 0;
        }
        SetEnemySctionShow();
    }

    /// <summary>
    /// The roll is 1 to 4, so the three-hit attack has half the chance and the other two intents a
    /// quarter each.
    /// </summary>
    public void SetEA02() //模板二
    { 
        int i = Random.Range(1, 5); //攻击：3x5
        if (i <= 2)
        {
            EnemyManager.Instance.DamageCount = 3;
            EnemyManager.Instance.DamageNumber = 5;
            EnemyManager.Instance.getshield = 0;
            EnemyManager.Instance.getBroken = 0;
            EnemyManager.Instance.getHP = 0;
        }
        else if (i == 3) //攻击并防御：10、10
        {
            EnemyManager.Instance.DamageCount = 1;
            EnemyManager.Instance.DamageNumber = 10;
            EnemyManager.Instance.getshield = 10;
            EnemyManager.Instance.getBroken = 0;
            EnemyManager.Instance.getHP = 0;
        }
        else//回血：15
        {
            EnemyManager.Instance.DamageCount = 0;
            EnemyManager.Instance.DamageNumber = 0;
            EnemyManager.Instance.getshield = 0;
            EnemyManager.Instance.getBroken = 0;
            EnemyManager.Instance.getHP = 15;
        }
        SetEnemySctionShow();
    }

    /// <summary>
    /// Turn 0 and turns not divisible by 3 defend with 15 plus count, raising count each time;
    /// multiples of 3 attack count times for 2. If the turn count runs 0, 1, 2, the shields are 15,
    /// 16 and 17 and count reaches 3, so turn 3 is three hits of 2; turns 4 and 5 give 18 and 19,
    /// and turn 6 is five hits of 2.
    /// </summary>
    public void SetEA03()
    {
        // 0 is a multiple of 3, so this check must come before the attack branch, or turn 0 would
        // attack count times.
        if (TurnManager.Instance.TurnCount == 0) //第一回合防御15
        {
            EnemyManager.Instance.DamageCount = 0;
            EnemyManager.Instance.DamageNumber = 0;
            EnemyManager.Instance.getshield = 15 + count;
            EnemyManager.Instance.getBroken = 0;
            EnemyManager.Instance.getHP = 0;
            count++;
        }
        else if (TurnManager.Instance.TurnCount % 3 != 0) //非3的倍数回合防御15
        {
            EnemyManager.Instance.DamageCount = 0;
            EnemyManager.Instance.DamageNumber = 0;
            EnemyManager.Instance.getshield = 15 + count;
            EnemyManager.Instance.getBroken = 0;
            EnemyManager.Instance.getHP = 0;
            count++;
        }
        else if (TurnManager.Instance.TurnCount % 3 == 0) //每3回合攻击x*2
        {
            EnemyManager.Instance.DamageCount = count; 
            EnemyManager.Instance.DamageNumber = 2;
            EnemyManager.Instance.getshield = 0;
            EnemyManager.Instance.getBroken = 0;
            EnemyManager.Instance.getHP = 0;
        }
        SetEnemySctionShow();
    }

    /// <summary>
    /// Turns 0 and 1 defend with 15 and leave count alone. From turn 2 on, even turns raise count
    /// first and defend with 15 plus it, while odd turns attack count hits of count and then raise
    /// it. Over consecutive turns 2 to 7 this gives shield 16, 1x1, shield 18, 3x3, shield 20, 5x5.
    /// </summary>
    public void SetEA04()
    {
        if (TurnManager.Instance.TurnCount <= 1) //第1和2回合防御15
        {
            EnemyManager.Instance.DamageCount = 0;
            EnemyManager.Instance.DamageNumber = 0;
            EnemyManager.Instance.getshield = 15;
            EnemyManager.Instance.getBroken = 0;
            EnemyManager.Instance.getHP = 0;
        }
        else if (TurnManager.Instance.TurnCount % 2 == 0) //双数防御15+x
        {
            count++;
            EnemyManager.Instance.DamageCount = 0;
            EnemyManager.Instance.DamageNumber = 0;
            EnemyManager.Instance.getshield = 15 + count;
            EnemyManager.Instance.getBroken = 0;
            EnemyManager.Instance.getHP = 0;
        }
        else if (TurnManager.Instance.TurnCount % 2 != 0) //单数攻击x*x
        {
            EnemyManager.Instance.DamageCount = count;
            EnemyManager.Instance.DamageNumber = count;
            EnemyManager.Instance.getshield = 0;
            EnemyManager.Instance.getBroken = 0;
            EnemyManager.Instance.getHP = 0;
            count++;
        }
        SetEnemySctionShow();
    }

    /// <summary>
    /// Scripted: turn 0 is one hit of 20 and turn 1 one hit of 25. After that, even turns gain
    /// broken 3 and odd turns make two hits of 8.
    /// </summary>
    public void SetEA05()
    {
        if (TurnManager.Instance.TurnCount == 2)
        {
            EnemyManager.Instance.DamageCount = 0;
            EnemyManager.Instance.DamageNumber = 0;
            EnemyManager.Instance.getshield = 0;
            EnemyManager.Instance.getBroken = 3;
            EnemyManager.Instance.getHP = 0;
        }
        else if (TurnManager.Instance.TurnCount == 0)
        {
            EnemyManager.Instance.DamageCount = 1;
            EnemyManager.Instance.DamageNumber = 20;
            EnemyManager.Instance.getshield = 0;
            EnemyManager.Instance.getBroken = 0;
            EnemyManager.Instance.getHP = 0;
        }
        else if (TurnManager.Instance.TurnCount == 1)
        {
            EnemyManager.Instance.DamageCount = 1;
            EnemyManager.Instance.DamageNumber = 25;
            EnemyManager.Instance.getshield = 0;
            EnemyManager.Instance.getBroken = 0;
            EnemyManager.Instance.getHP = 0;
        }
        else if (TurnManager.Instance.TurnCount % 2 == 0)
        {
            EnemyManager.Instance.DamageCount = 0;
            EnemyManager.Instance.DamageNumber = 0;
            EnemyManager.Instance.getshield = 0;
            EnemyManager.Instance.getBroken = 3;
            EnemyManager.Instance.getHP = 0;
        }
        else if (TurnManager.Instance.TurnCount % 2 != 0)
        {
            EnemyManager.Instance.DamageCount = 2;
            EnemyManager.Instance.DamageNumber = 8;
            EnemyManager.Instance.getshield = 0;
            EnemyManager.Instance.getBroken = 0;
            EnemyManager.Instance.getHP = 0;
        }
        SetEnemySctionShow();
    }

    /// <summary>
    /// The roll is 1 or 2, an even split between one hit of 8 and a shield of 12.
    /// </summary>
    public void SetEA06()
    {
        int i = Random.Range(1, 3);
        if (i == 1)
        {
            EnemyManager.Instance.DamageCount = 1;
            EnemyManager.Instance.DamageNumber = 8;
            EnemyManager.Instance.getshield = 0;
            EnemyManager.Instance.getBroken = 0;
            EnemyManager.Instance.getHP = 0;
            count++;
        }
        else
        {
            EnemyManager.Instance.DamageCount = 0;
            EnemyManager.Instance.DamageNumber = 0;
            EnemyManager.Instance.getshield = 12;
            EnemyManager.Instance.getBroken = 0;
            EnemyManager.Instance.getHP = 0;
        }
        SetEnemySctionShow();
    }
    
    /// <summary>
    /// The roll is 1 to 4: 1 and 2 heal 15, 3 gains broken 1 and raises count, 4 attacks 1 plus
    /// count times for 5. Each broken intent adds a hit to later attacks, so after two of them the
    /// attack is three hits of 5.
    /// </summary>
    public void SetEA07()
    {
        int i = Random.Range(1, 5);
        if (i <= 2)
        {
            EnemyManager.Instance.DamageCount = 0;
            EnemyManager.Instance.DamageNumber = 0;
            EnemyManager.Instance.getshield = 0;
            EnemyManager.Instance.getBroken = 0;
            EnemyManager.Instance.getHP = 15;
        }
        else if (i == 3) 
        {
            EnemyManager.Instance.DamageCount = 0;
            EnemyManager.Instance.DamageNumber = 0;
            EnemyManager.Instance.getshield = 0;
            EnemyManager.Instance.getBroken = 1;
            EnemyManager.Instance.getHP = 0;
            count++;
        }
        else if(i == 4)
        {
            EnemyManager.Instance.DamageCount = 1 + count;
            EnemyManager.Instance.DamageNumber = 5;
            EnemyManager.Instance.getshield = 0;
            EnemyManager.Instance.getBroken = 0;
            EnemyManager.Instance.getHP = 0;
        }
        SetEnemySctionShow();
    }

    /// <summary>
    /// Alternates by turn parity: even turns make two hits of 4, odd turns gain broken 2.
    /// </summary>
    public void SetEA08()
    {
        if (TurnManager.Instance.TurnCount % 2 == 0)
        {
            EnemyManager.Instance.DamageCount = 2;
            EnemyManager.Instance.DamageNumber = 4;
            EnemyManager.Instance.getshield = 0;
            EnemyManager.Instance.getBroken = 0;
            EnemyManager.Instance.getHP = 0;
            count++;
        }
        else
        {
            EnemyManager.Instance.DamageCount = 0;
            EnemyManager.Instance.DamageNumber = 0;
            EnemyManager.Instance.getshield = 0;
            EnemyManager.Instance.getBroken = 2;
            EnemyManager.Instance.getHP = 0;
        }
        SetEnemySctionShow();
    }
    /// <summary>
    /// Opens with turn 0 broken 6, turn 1 three hits of 3 with 66 shield, and turn 2 heal 20. Later
    /// turns check in order. Player HP at or under 60 always gives one hit of 42. Otherwise enemy
    /// hp at or under 66 heals 66, but only once, since count then becomes 1. Otherwise a roll
    /// picks one of three intents.
    /// </summary>
    public void SetEA09()
    {
        if (TurnManager.Instance.TurnCount == 0)
        {
            EnemyManager.Instance.DamageCount = 0;
            EnemyManager.Instance.DamageNumber = 0; 
            EnemyManager.Instance.getshield = 0;
            EnemyManager.Instance.getBroken = 6;
            EnemyManager.Instance.getHP = 0;
        }
        else if (TurnManager.Instance.TurnCount == 1)
        {
            EnemyManager.Instance.DamageCount = 3;
            EnemyManager.Instance.DamageNumber = 3;
            EnemyManager.Instance.getshield = 66;
            EnemyManager.Instance.getBroken = 0;
            EnemyManager.Instance.getHP = 0;
        }
        else if (TurnManager.Instance.TurnCount == 2)
        {
            EnemyManager.Instance.DamageCount = 0;
            EnemyManager.Instance.DamageNumber = 0;
            EnemyManager.Instance.getshield = 0;
            EnemyManager.Instance.getBroken = 0;
            EnemyManager.Instance.getHP = 20;
        }else if (PlayerManager.Instance.HP <= 60)
        {
            EnemyManager.Instance.DamageCount = 1;
            EnemyManager.Instance.DamageNumber = 42;
            EnemyManager.Instance.getshield = 0;
            EnemyManager.Instance.getBroken = 0;
            EnemyManager.Instance.getHP = 0;
        }else if (BattleManager.Instance.Enemy.GetComponent<EnemyBase>().hp <= 66 && count == 0)
        {
            // This heal can only come while the player is above 60 HP, because the 42 hit is
            // checked first.
            EnemyManager.Instance.DamageCount = 0;
            EnemyManager.Instance.DamageNumber = 0;
            EnemyManager.Instance.getshield = 0;
            EnemyManager.Instance.getBroken = 0;
            EnemyManager.Instance.getHP = 66;
            count++;
        }
        else
        {
            // The roll is 1, 2 or 3, each a third: two hits of 15, shield 45 or broken 2.
            int i = Random.Range(1, 4);
            if (i == 1)
            {
                EnemyManager.Instance.DamageCount = 2;
                EnemyManager.Instance.DamageNumber = 15;
                EnemyManager.Instance.getshield = 0;
                EnemyManager.Instance.getBroken = 0;
                EnemyManager.Instance.getHP = 0;
            }else if (i == 2)
            {
                EnemyManager.Instance.DamageCount = 0;
                EnemyManager.Instance.DamageNumber = 0; 
                EnemyManager.Instance.getshield = 45;
                EnemyManager.Instance.getBroken = 0;
                EnemyManager.Instance.getHP = 0;
            }else if (i == 3)
            {
                EnemyManager.Instance.DamageCount = 0;
                EnemyManager.Instance.DamageNumber = 0; 
                EnemyManager.Instance.getshield = 0;
                EnemyManager.Instance.getBroken = 2;
                EnemyManager.Instance.getHP = 0;
            }
        }
        SetEnemySctionShow();
    }
    
    /// <summary>
    /// Builds the intent text from the shared fields; the attack-only checks leave intents that
    /// also gain shield to the combined texts at the end.
    /// </summary>
    public void SetEnemySctionShow()
    {
        // One hit with no shield shows a single number, and DamageNumber must be non-zero;
        // SetEA05's turn 0 shows the attack label with 20.
        if (EnemyManager.Instance.DamageCount == 1 && EnemyManager.Instance.DamageNumber != 0 && EnemyManager.Instance.getshield == 0)
        {
            BattleManager.Instance.Enemy.GetComponent<EnemyBase>().IntentText.text =
                "攻击：" + EnemyManager.Instance.DamageNumber.ToString();
        }
        else if (EnemyManager.Instance.DamageCount > 1 && EnemyManager.Instance.getshield == 0)
        {
            // Several hits with no shield show as count x damage, such as 3x5.
            BattleManager.Instance.Enemy.GetComponent<EnemyBase>().IntentText.text =
                "攻击：" + EnemyManager.Instance.DamageCount.ToString() + "x" + EnemyManager.Instance.DamageNumber.ToString();
        }
        else if (EnemyManager.Instance.DamageNumber == 0 && EnemyManager.Instance.DamageCount == 0 && EnemyManager.Instance.getshield > 0)
        {
            BattleManager.Instance.Enemy.GetComponent<EnemyBase>().IntentText.text =
                "防御:" + EnemyManager.Instance.getshield.ToString();
        }
        else if (EnemyManager.Instance.getBroken > 0)
        {
            BattleManager.Instance.Enemy.GetComponent<EnemyBase>().IntentText.text =
                "获得破灭" + EnemyManager.Instance.getBroken.ToString();
        }
        else if(EnemyManager.Instance.getHP > 0)
        {
            BattleManager.Instance.Enemy.GetComponent<EnemyBase>().IntentText.text =
                "回复" + EnemyManager.Instance.getHP.ToString();
        }
        else if (EnemyManager.Instance.DamageCount == 1 && EnemyManager.Instance.getshield > 0)
        {
            // SetEA02's roll of 3 (one hit of 10, shield 10) fails the first three checks and has
            // no broken or heal, so it lands here.
            BattleManager.Instance.Enemy.GetComponent<EnemyBase>().IntentText.text =
                "攻击：" + EnemyManager.Instance.DamageNumber.ToString() +"  防御：" + EnemyManager.Instance.getshield.ToString();
        }
        else if (EnemyManager.Instance.DamageCount >= 1 && EnemyManager.Instance.getshield > 0)
        {
            // Multi-hit intents with a shield land here; SetEA09's turn 1 shows 3x3 with 66. If no
            // branch matches, such as zero hits with no shield, broken or heal, the text keeps its
            // previous value.
            BattleManager.Instance.Enemy.GetComponent<EnemyBase>().IntentText.text =
                "攻击：" + EnemyManager.Instance.DamageCount.ToString() + "x" + EnemyManager.Instance.DamageNumber.ToString() + "  防御：" + EnemyManager.Instance.getshield.ToString();
        }
    }
}
