/*
 * Button handler that loads build scene index 4.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Teach : MonoBehaviour
{
    public void LoadTeach()
    {
        SceneManager.LoadScene(4);
    }
}
