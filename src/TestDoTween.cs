/*
 * On start, tweens this object to test1's position over _moveLength seconds, which defaults to 2.
 */
using UnityEngine;
using DG.Tweening;

public class TestDoTween : MonoBehaviour
{
    [SerializeField]
    private Transform _card;
    [SerializeField]
    private float _moveLength=2f;
    public Transform test1;
    public Transform test2;
    void Start()
    {
        transform.DOMove(test1.position, _moveLength);
    }

}
