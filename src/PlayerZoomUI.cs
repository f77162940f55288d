/*
 * Applies the selected card's effect to the player when the player is clicked while selectable. It
 * looks up the effect by the card ID held in BattleManager and applies shield, broken, draws, SAN
 * and healing. It then deducts the card's energy cost, refreshes the energy display and uses the
 * card.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class PlayerZoomUI : MonoBehaviour,IPointerClickHandler
{
    public Effect Effect;
    private int ID;
    public void OnPointerClick(PointerEventData eventData)
    {
        // While canBeChose is false, the click does nothing.
        if (PlayerManager.Instance.canBeChose)
        {
            // The arrow is removed first; the card stored in thisCard still supplies its ID and
            // cost below.
            BattleManager.Instance.DestroyArrow();
            //选中卡片的ID
            ID = BattleManager.Instance.thisCard.GetComponent<CardDisPlay>().Card.ID;
            //对应ID的卡片数据
            Effect = EffectDataManager.Instance.effects[ID];
            //护盾设定
            for (int i = 0; i < Effect.shieldCount; i++)
            {
                // The shield call runs shieldCount times, so a count of 0 gives no shield even
                // when shieldNumber is set.
                PlayerManager.Instance.SetShieldCount(Effect.shieldNumber);
            }

            //破绽设定
            PlayerManager.Instance.SetBroken(Effect.setBrokenNumnber);

            //抽牌设定
            for (int i = 0; i < Effect.drawCardNumber; i++)
            {
                BattleManager.Instance.DrawCard.BattleDrawCard();
            }

            //设定SAN值
            PlayerManager.Instance.SetSAN(Effect.SANSet);

            //恢复HP
            PlayerManager.Instance.getHurt(-Effect.BloodNumber);

            //每张卡片消耗的数值
            BattleManager.Instance.Energy -= BattleManager.Instance.thisCard.GetComponent<CardDisPlay>().Card.cost;
            //更新数值
            BattleManager.Instance.SetEnergyShow();
            //删除卡片
            BattleManager.Instance.DrawCard.useCard();
        }
    }

}
