/*
 * Tracks an enemy's HP and block: damageCount uses up the shield first and passes only the
 * remainder to hp, while SetShield shows the shield icon and number only while the count is
 * positive.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class EnemyBase : MonoBehaviour
{
    public int ID;
    public string name;
    public int maxHp;
    public int hp;
    public EnemyType EnemyType;
    public int Battleflag; //开场标记
    public bool IsAttackable; //可以攻击标记
    public Image IntentImage;//意图图标
    public Text IntentText;
    //护盾相关
    public GameObject Shield;
    public TextMeshProUGUI shieldShow;
    public int ShieldCount;
    private int maxShieldCount = 999;
    // Start is called before the first frame update
    void Start()
    {
        ShieldCount = 0;
        SetShield();
    }

    public void setTurnStartShieldCount() //回合开始结算护盾表现 并重置护盾为0
    {
        ShieldCount = 0; //重置护盾为0
        SetShield();
    }
    private void SetShield()
    {
        if (ShieldCount <= 0)
        {
            Shield.SetActive(false);
            return;
        }
        Shield.SetActive(true);
        shieldShow.text = ShieldCount.ToString();
    }
    public void damageCount(int i)  //整合伤害 和护盾
    {
        // With 5 shield and 8 damage, shield drops to 0 and hp loses 3; with 5 shield and 3
        // damage, shield becomes 2 and hp is untouched.
        if (ShieldCount >= i)
        {
            SetShieldCount(-i);
        }
        else
        {
            i -= ShieldCount;
            ShieldCount = 0;
            SetShield();
            getHurt(i);
        }
    }

    public void getHurt(int i)
    {
        // hp is not clamped and can go below zero.
        hp -= i;
    }

    public void SetShieldCount(int i)
    {
        ShieldCount += i;
        SetShield();
    }
}
