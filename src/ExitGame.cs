/*
 * SwitchScene quits the application rather than loading a scene.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
public class ExitGame : MonoBehaviour
{
    public void SwitchScene()
    {
        Application.Quit();

    }

}
