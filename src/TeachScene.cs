/*
 * Pages through eight tutorial panels. Each LoadScen method shows exactly one of Scene01 to
 * Scene08 and hides the other seven, so one page is visible at a time. LoadMainMeun leaves the
 * tutorial for scene 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TeachScene : MonoBehaviour
{
    /// <summary>
    /// All eight panel fields must be assigned, because every page method calls SetActive on each
    /// of them.
    /// </summary>
    public GameObject Scene01;
    public GameObject Scene02;
    public GameObject Scene03;
    public GameObject Scene04;
    public GameObject Scene05;
    public GameObject Scene06;
    public GameObject Scene07;
    public GameObject Scene08;
    /// <summary>
    /// Loads build scene index 0.
    /// </summary>
    public void LoadMainMeun()
    {
        SceneManager.LoadScene(0);
    }
    /// <summary>
    /// Because each page method sets all eight flags, pages can be opened in any order without a
    /// previous panel staying visible.
    /// </summary>
    public void LoadScen01()
    {
        Scene01.SetActive(true);
        Scene02.SetActive(false);
        Scene03.SetActive(false);
        Scene04.SetActive(false);
        Scene05.SetActive(false);
        Scene06.SetActive(false);
        Scene07.SetActive(false);
        Scene08.SetActive(false); 
    }
    /// <summary>
    /// Shows page two only.
    /// </summary>
    public void LoadScen2()
    {
        Scene01.SetActive(false);
        Scene02.SetActive(true);
        Scene03.SetActive(false);
        Scene04.SetActive(false);
        Scene05.SetActive(false);
        Scene06.SetActive(false);
        Scene07.SetActive(false);
        Scene08.SetActive(false);
    }
    /// <summary>
    /// Shows page three only.
    /// </summary>
    public void LoadScen03()
    {
        Scene01.SetActive(false);
        Scene02.SetActive(false);
        Scene03.SetActive(true);
        Scene04.SetActive(false);
        Scene05.SetActive(false);
        Scene06.SetActive(false);
        Scene07.SetActive(false);
        Scene08.SetActive(false);
    }
    /// <summary>
    /// Shows page four only.
    /// </summary>
    public void LoadScen04()
    {
        Scene01.SetActive(false);
        Scene02.SetActive(false);
        Scene03.SetActive(false);
        Scene04.SetActive(true);
        Scene05.SetActive(false);
        Scene06.SetActive(false);
        Scene07.SetActive(false);
        Scene08.SetActive(false);
    }
    /// <summary>
    /// Shows page five only.
    /// </summary>
    public void LoadScen05()
    {
        Scene01.SetActive(false);
        Scene02.SetActive(false);
        Scene03.SetActive(false);
        Scene04.SetActive(false);
        Scene05.SetActive(true);
        Scene06.SetActive(false);
        Scene07.SetActive(false);
        Scene08.SetActive(false);
    }
    /// <summary>
    /// Shows page six only.
    /// </summary>
    public void LoadScen06()
    {
        Scene01.SetActive(false);
        Scene02.SetActive(false);
        Scene03.SetActive(false);
        Scene04.SetActive(false);
        Scene05.SetActive(false);
        Scene06.SetActive(true);
        Scene07.SetActive(false);
        Scene08.SetActive(false);
    }
    /// <summary>
    /// Shows page seven only.
    /// </summary>
    public void LoadScen07()
    {
        Scene01.SetActive(false);
        Scene02.SetActive(false);
        Scene03.SetActive(false);
        Scene04.SetActive(false);
        Scene05.SetActive(false);
        Scene06.SetActive(false);
        Scene07.SetActive(true);
        Scene08.SetActive(false);
    }
    /// <summary>
    /// Shows page eight only.
    /// </summary>
    public void LoadScen08()
    {
        Scene01.SetActive(false);
        Scene02.SetActive(false);
        Scene03.SetActive(false);
        Scene04.SetActive(false);
        Scene05.SetActive(false);
        Scene06.SetActive(false);
        Scene07.SetActive(false);
        Scene08.SetActive(true);
    }
}
