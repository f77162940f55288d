/*
 * Fills a card prefab's UI from its Card in Start: name, effect, cost, and artwork from
 * DataManager's sprite array at the card's ID. DrawCard assigns Card right after instantiating, so
 * it is set when Start runs.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class CardDisPlay : MonoBehaviour
{
    public Text name,effect;
    public TextMeshProUGUI cost;
    public Image backGroundImage;
    public Image image;
    public Card Card;
    public void Start()
    {
        showCard();

    }
    public void showCard()
    {
        // A plain Card of neither subclass leaves every UI field unchanged.
        if (Card is AttackCard)
        {
            AttackCard card = Card as AttackCard;
            name.text = card.name;
            effect.text = card.effect;
            cost.text = card.cost.ToString();
            image.sprite = DataManager.Instance.sprite[card.ID];
        }
        else if (Card is DefenceCard)
        {
            DefenceCard card = Card as DefenceCard;
            name.text = card.name;
            effect.text = card.effect;
            cost.text = card.cost.ToString();
            image.sprite = DataManager.Instance.sprite[card.ID];
        }
    }
}
