/*
 * Scrolls the object along x at speed units per second, jumping back to PontoOriginal once x
 * reaches PontoDeDestino or less.
 */
using UnityEngine;

public class MoveBackground : MonoBehaviour
{
    public float speed;
    float x;
    public float PontoDeDestino;
    public float PontoOriginal;
    void Start()
    {

    }

    private void Update()
    {
        x = transform.position.x;
        x += speed * Time.deltaTime;
        transform.position = (new Vector3(x, transform.position.y, transform.position.z));

        // The reset checks for going below the target, so the loop works with a negative speed.
        if (x <= PontoDeDestino)
        {
            x = PontoOriginal;
            transform.position = (new Vector3(x, transform.position.y, transform.position.z));
        }
    }
}
