/*
 * Menu button handlers: one loads scene 0, the other quits the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StopGameManager : MonoBehaviour
{
    public void BackMene()
    {
        SceneManager.LoadScene(0);
    }

    public void SwitchScene()
    {
        Application.Quit();
    }
}
