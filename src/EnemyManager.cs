/*
 * Holds the enemy's chosen intent in shared fields that SEA01 writes and enemyAction carries out,
 * and hands BattleManager enemy prefabs by index. enemyAction either plays an attack that applies
 * each hit to the player, or applies the shield, broken and heal effects. It then has SEA01 pick
 * the next intent and ends the turn.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using  DG.Tweening;
using TMPro;

public class EnemyManager : MonoSingleton<EnemyManager>
{
    public static EnemyManager Instance;
    
    public TextAsset EnemyData;
    
    public Image[] IntentImage;

    public TextMeshProUGUI IntentText;
    
    
    public int DamageCount;
    public int DamageNumber; 
    public bool IsHurt = false;
    public int hurtCount = 0;
    /// <summary>
    /// Running broken total; every enemy hit adds it to DamageNumber.
    /// </summary>
    public int BrokenCount = 0;
    
    public int getshield;
    public int getBroken;
    public int getHP;
    
    //四皮怪
    //一代
    public SEA01 SEA01;
    
    public List<GameObject> EnemyPrefabList;

    private void Awake()
    {
        Instance = this;
    }

    //读取敌人初始化数据
    public GameObject setEnemy(int i)
    {
        IsHurt = false;
        hurtCount = 0;
        return  EnemyPrefabList[i];
    }

    //设置敌人行动
    public void setEnemyAction()
    {
        SEA01.setAction(BattleManager.Instance.Enemy.GetComponent<EnemyBase>().ID);
    }
    

    //敌人停止在玩家面前
    //玩家受到伤害
    //敌人后退
    //设置下一次行动
    //玩家回合开始
    public void enemyAction()
    {
        // Attack intents return early, so the shield, broken and heal fields are applied only for
        // intents with no hits; the turn ends only when the shake animation completes.
        if (DamageCount > 0)
        {
            BattleManager.Instance.Enemy.transform.DOPunchPosition(PlayerManager.Instance.Player.transform.position - BattleManager.Instance.Enemy.transform.position, 0.5f);
            
            PlayerManager.Instance.Player.transform.DOShakePosition(0.25f,80,1000,90,false).SetDelay(.25f)
            .OnComplete(() =>
            {
                for (int i = 0; i <  DamageCount; i++)
                {             
                    // With DamageCount 3, DamageNumber 5 and BrokenCount 3, the player takes three
                    // hits of 8, each going through the player's shield first.
                    int damage = DamageNumber + EnemyManager.Instance.BrokenCount;
                    PlayerManager.Instance.damageCount(damage);
                }
                
                setEnemyAction();
                TurnManager.Instance.turnEnd();
            } );
            return;
        }
        if (getshield > 0)
        {
            BattleManager.Instance.Enemy.GetComponent<EnemyBase>().SetShieldCount(getshield);
        }
        if (getBroken > 0)
        {
            BrokenCount += getBroken;
        }
        if (getHP > 0)
        {
            // Passes the negated amount, so the enemy's getHurt receives a negative value to heal.
            BattleManager.Instance.Enemy.GetComponent<EnemyBase>().getHurt(-getHP);
        }
        
        setEnemyAction();
        TurnManager.Instance.turnEnd();
        
        transform.DOShakePosition(0.25f,80,1000,90,false);
    }
}
