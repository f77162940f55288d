/*
 * At start, fills the hand and deck piles with handSize and deckSize new copies of cardPrefab.
 */
using UnityEngine;

public class TestDemo : MonoBehaviour
{
    public int handSize;
    public int disSize;
    public int deckSize;
    public TestCardsPile hand;
    public TestCardsPile deck;
    public TestCardsPile dis;

    public GameObject cardPrefab;

    void Start()
    {
        // Each Instantiate call makes a new card object that is passed to the pile's Add.
        for (int i = 0; i < handSize; i++)
        {
            hand.Add(Instantiate(cardPrefab));
        }
        for (int i = 0; i < deckSize; i++)
        {
            deck.Add(Instantiate(cardPrefab));
        }
    }

    
    void Update()
    {
        
    }

    
}
