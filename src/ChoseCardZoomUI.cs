/*
 * Lets the player pick a reward card by clicking it. The card's ID goes into saved data, the card
 * flies to the draw pile, the card block slides away, and then scene 1 loads. Hovering enlarges
 * the card by zoomSize.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class ChoseCardZoomUI : MonoBehaviour,IPointerClickHandler,IPointerEnterHandler, IPointerExitHandler
{
    public float zoomSize=1.1f;

    public void OnPointerClick(PointerEventData eventData)
    {
        GameEndManager.Instance.MoveButton();

        // The card is added and saved before either tween starts, so the choice is stored even
        // though the scene changes once both animations finish.
        DataManager.Instance.AddCard(GetComponent<CardDisPlay>().Card.ID);
        DataManager.Instance.SavePlayDate();

        transform.DOMove(GameEndManager.Instance.drawpile.position, 1f).OnComplete(delegate()
        {
            GameEndManager.Instance.cardBlock.transform.DOMove(GameEndManager.Instance.nomoal.position, 0.75f).OnComplete(delegate ()
            {
                SceneManager.LoadScene(1);
            });
        });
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
