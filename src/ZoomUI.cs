/*
 * Handles a card in hand: hovering scales it to zoomSize, leaving restores scale 1, and pressing
 * it starts targeting.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class ZoomUI : MonoBehaviour,IPointerEnterHandler, IPointerExitHandler,IPointerDownHandler
{

    public float zoomSize;
    


    public void OnPointerDown(PointerEventData eventData)
    {
        // A card can be picked only during playerAction and when Energy covers its cost; for
        // example, Energy 2 cannot pick a cost-3 card.
        if (TurnManager.Instance.GamePhase == GamePhase.playerAction && BattleManager.Instance.Energy >= GetComponent<CardDisPlay>().Card.cost)
        {
            // The card is stored as thisCard before the arrow and targets are set up, because the
            // click handlers on targets read it later.
            BattleManager.Instance.thisCard = this.gameObject;
            BattleManager.Instance.CreatArrow(this.transform);
            BattleManager.Instance.setCardTarget();
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        transform.localScale = new Vector3(zoomSize, zoomSize, zoomSize);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        transform.localScale = Vector3.one;
    }

}
