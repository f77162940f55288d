using UnityEngine;
using System.IO;     //引入文件操作命名空间
using UnityEngine.SceneManagement;

/// <summary>
/// No behaviour yet; both lifecycle methods are empty and the added using directives go unused.
/// </summary>
public class StartNewGame : MonoBehaviour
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
