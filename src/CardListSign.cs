/*
 * Holds one integer tag, Sign, that other components can read.
 */
using UnityEngine;

public class CardListSign : MonoBehaviour
{
    public int Sign;
}
