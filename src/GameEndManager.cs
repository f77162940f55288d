/*
 * Drives the end-of-battle UI. winSet deals three random reward cards into the card block and
 * slides that block to Center over one second. The button handlers either save player data and
 * load scene 1, or load scene 2.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameEndManager : MonoSingleton<GameEndManager>
{
    public static GameEndManager Instance;
    
    public GameObject cardPrefab;
    
    public GameObject _cardBlock;
    public Transform cardBlock;
    
    public GameObject Button;
    
    public Transform Center;
    public Transform drawpile;
    public Transform nomoal;

    private void Awake()
    {
        Instance = this;
    }

    public void winSet()
    {
        GameObject card1 = Instantiate(cardPrefab, cardBlock);
        card1.GetComponent<CardDisPlay>().Card = DataManager.Instance.GetComponent<CardCreat>().RandenCard();
        GameObject card2 = Instantiate(cardPrefab, cardBlock);
        card2.GetComponent<CardDisPlay>().Card = DataManager.Instance.GetComponent<CardCreat>().RandenCard();
        GameObject card3 = Instantiate(cardPrefab, cardBlock);
        card3.GetComponent<CardDisPlay>().Card = DataManager.Instance.GetComponent<CardCreat>().RandenCard();
        
        _cardBlock.transform.DOMove(Center.position, 1f);
    }

    public void EndSet()
    {
        
    }

    public void LosdScene()
    {
   
        // Saves before loading, so the run's data survives the scene change.
        DataManager.Instance.SavePlayDate();
        SceneManager.LoadScene(1);
    }

    public void MoveButton()
    {
        // Relative 0.5 s tween that moves the button 800 units down.
        Button.transform.DOMove(new Vector3(0, -800, 0), 0.5f).SetRelative();
    }

    public void EndButton()
    {
        SceneManager.LoadScene(2);
    }
}
