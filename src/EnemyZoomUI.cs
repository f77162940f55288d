using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class EnemyZoomUI : MonoBehaviour, IPointerDownHandler
{

    public Effect Effect;
    private int ID;
    /// <summary>
    /// Plays the selected card on this enemy only when it is attackable; energy is spent and the
    /// card used before any effect runs.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {

        if (GetComponent<EnemyBase>().IsAttackable)
        {
            BattleManager.Instance.DestroyArrow();
            //选中卡片的ID
            ID = BattleManager.Instance.thisCard.GetComponent<CardDisPlay>().Card.ID;
            //对应ID的卡片数据
            Effect = EffectDataManager.Instance.effects[ID];
            //每张卡片消耗的数值
            BattleManager.Instance.Energy -= BattleManager.Instance.thisCard.GetComponent<CardDisPlay>().Card.cost;
            //删除卡片
            BattleManager.Instance.DrawCard.useCard();
            //更新数值
            BattleManager.Instance.SetEnergyShow();

            BattleManager.Instance.resetCardTarget();
            //攻击调用
            for (int i = 0; i < Effect.attackCount; i++)
            {
                // Each hit is attackNumber plus the player's broken value; while wound stacks
                // remain, it is multiplied by 1.5 and uses one stack. E.g. 6 + 2 = 8, times 1.5 = 12.
                float wupo = Effect.attackNumber + PlayerManager.Instance.broken;
                if (EnemyManager.Instance.hurtCount > 0)
                {
                    wupo = wupo * 1.5f;
                    EnemyManager.Instance.hurtCount--;
                }
                // The cast truncates, so 7 × 1.5 = 10.5 deals 10.
                GetComponent<EnemyBase>().damageCount((int)wupo);
            }
            //如果有攻击的话就会有晃动
            if (Effect.attackCount > 0)
            {
                // The player punches toward the enemy over 0.5 s; the enemy shake waits 0.25 s so
                // it starts at the punch's midpoint.
                PlayerManager.Instance.Player.transform.DOPunchPosition(BattleManager.Instance.Enemy.transform.position - PlayerManager.Instance.Player.transform.position, 0.5f, 0, 0);
                transform.DOShakePosition(0.25f, 80).SetDelay(0.25f);
            }

            //护盾设定
            for (int i = 0; i < Effect.shieldCount; i++)
            {
                PlayerManager.Instance.SetShieldCount(Effect.shieldNumber);
            }

            //破绽设定
            PlayerManager.Instance.SetBroken(Effect.setBrokenNumnber);

            //抽牌设定
            for (int i = 0; i < Effect.drawCardNumber; i++)
            {
                BattleManager.Instance.DrawCard.BattleDrawCard();
            }

            //设置SAN值
            PlayerManager.Instance.SetSAN(Effect.SANSet);

            //增加创伤层数
            // Wounds from this card are added here, after its hits, so they only boost later
            // attacks.
            EnemyManager.Instance.hurtCount += Effect.setWoundNumber;

            //回血
            // getHurt receives -BloodNumber, so BloodNumber 5 passes -5.
            PlayerManager.Instance.getHurt(-Effect.BloodNumber);
        }
    }


}
