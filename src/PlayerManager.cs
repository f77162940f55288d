/*
 * Tracks the player's HP, shield, broken and SAN values along with their UI. Incoming hits go
 * through damageCount, which spends shield before HP. SAN changes every turn, and when it reaches
 * zero it refills, costs the player 2 HP and deals 5 to the enemy. Start copies HP and max HP from
 * DataManager.
 */
using UnityEngine;
using DG.Tweening;
using TMPro;
using UnityEngine.UI;

public class PlayerManager : MonoSingleton<PlayerManager>
{
    public static PlayerManager Instance;
    
    //玩家与敌人
    public GameObject Player;
    public int maxHP;
    public int HP;
    /// <summary>
    /// Counts only positive amounts passed to getHurt.
    /// </summary>
    private int Injured;
    public int broken;

    public bool canBeChose;
    
    //玩家护盾数值UI
    public GameObject Shield;
    public TextMeshProUGUI ShieldShow;
    
    private int maxShieldCount = 999;
    public int ShieldCount;
    
    //玩家SAN值UI
    public int maxSAN = 10;
    public int SAN;
    private int eachTurnSANChangeNumber;
    public Image SANSet;
    public TextMeshProUGUI SANShow;
    
    private void Awake()
    {
        Instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        maxHP = DataManager.Instance.MaxHP;
        HP = DataManager.Instance.HP;
        Injured = 0;
        broken = 0;
        ShieldCount = 0;
        SAN = maxSAN;
        // Each eachTurnSANChange call adds this, so SAN drops by 2 per call unless
        // SetEachTurnSANChange changes it.
        eachTurnSANChangeNumber = -2;
        
        SetShield();
    }

    public void SetBroken(int i)
    {
        broken += i;
    }

    public void SetSAN(int i)
    {
        SAN += i;
        checkSAN();
        setSANShouw();
    }

    public void SetEachTurnSANChange(int i)
    {
        eachTurnSANChangeNumber += i;
    }

    public void eachTurnSANChange()
    {
        SAN += eachTurnSANChangeNumber;
        checkSAN();
        setSANShouw();
    }

    public void checkSAN()
    {
        // SAN 1 with a change of -2 becomes -1, resets to 10 and triggers SAN0.
        if (SAN <= 0)
        {
            SAN = maxSAN;
            SAN0();
        }else if (SAN >= maxSAN)
        {
            SAN = maxSAN;
        }
    }

    private void SAN0()
    {
        // The player's 2 goes straight to HP and skips the shield; the enemy's 5 goes through its
        // own damageCount.
        getHurt(2);
        BattleManager.Instance.Enemy.GetComponent<EnemyBase>().damageCount(5);
    }

    public void setSANShouw()
    {
        // Float division: SAN 6 of 10 gives a fill of 0.6.
        SANSet.fillAmount = (SAN * 1f) / (maxSAN * 1f);
        SANShow.text = SAN + "/" + maxSAN;
    }

    //获取伤害
    public void damageCount(int i)
    {  
        
        // With shield 5 and a hit of 8, the shield drops to 0 and HP loses 3.
        if (ShieldCount >= i)
        {
            SetShieldCount(-i);
        }
        else
        {
            i = i - ShieldCount;
            ShieldCount = 0;
            SetShield();
            getHurt(i);
        }
    }

    //受到伤害
    public void getHurt(int i)
    {
        // A negative value heals. HP is capped at maxHP but has no lower bound here;
        // BattleManager's Update reacts once it reaches 0.
        HP -= i;
        if (i > 0)
        {
            Injured++;
        }

        if (HP > maxHP)
        {
            HP = maxHP;
        }
        
    }
    
    
    
    
    
    

    #region 护盾

    public void SetShieldCount(int i)
    {
        // At the cap, further gains are ignored; damage still lowers the shield.
        if (ShieldCount >= maxShieldCount && i > 0)
        {
            return;
        }

        ShieldCount = ShieldCount + i;

        // 995 plus 10 is clamped to 999.
        if (ShieldCount > maxShieldCount)
        {
            ShieldCount = maxShieldCount;
        }
        
        SetShield();
    }
    
    //设置护盾UI
    public void setTurnStartShieldCount()
    {
        ShieldCount = 0;
        SetShield();
    }
    
    private void SetShield()
    {
        if (ShieldCount <= 0)
        {
            Shield.SetActive(false);
        }
        else
        {
            Shield.SetActive(true);
            ShieldShow.text = ShieldCount.ToString();
        }
    }
    #endregion
}
