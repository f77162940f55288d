using UnityEngine;
using UnityEngine.SceneManagement;
/// <summary>
/// No behaviour; both lifecycle methods are empty, so attaching it changes nothing.
/// </summary>
public class StopGame : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
