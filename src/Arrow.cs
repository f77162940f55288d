/*
 * Each frame the arrow sits on the point given to setStartPoint and sets its x scale to the
 * distance to the mouse, so its length follows the pointer.
 */
using UnityEngine;

/// <summary>
/// 选中卡牌时的指示箭头：从卡牌处出发，每帧伸展到鼠标位置。
/// </summary>
public class Arrow : MonoBehaviour
{
    private Vector2 startPoint;

    public void setStartPoint(Vector2 _startPoint)
    {
        startPoint = _startPoint;
    }

    void Update()
    {
        Vector2 endPoint = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        // 箭头放在起点，长度为起点到鼠标的距离
        transform.position = new Vector3(startPoint.x, startPoint.y, 0);
        transform.localScale = new Vector3(Vector2.Distance(startPoint, endPoint), 1, 1);
    }
}
