/*
 * Shows TurnManager's current GamePhase as text, set at start and refreshed every frame.
 */
using TMPro;
using UnityEngine;

public class TestGamePhase : MonoBehaviour
{
    public TextMeshProUGUI _gamePhase;
    

   
    void Start()
    {
        _gamePhase.text = TurnManager.Instance.GamePhase.ToString();
    }

    // Update is called once per frame
    void Update()
    {
        _gamePhase.text = TurnManager.Instance.GamePhase.ToString();
    }
}
