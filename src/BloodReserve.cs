/*
 * Heals the saved player by 30% of max HP, capped at max HP, saves through FireSave and then loads
 * scene 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class BloodReserve : MonoBehaviour
{
    public void Action()
    {
        // The cast truncates, so MaxHP 75 gives 22; MaxHP is read here, before LoadPlayDate
        // reloads it.
        int X = (int)(DataManager.Instance.MaxHP*0.3);
        DataManager.Instance.LoadPlayDate();
        Debug.Log(DataManager.Instance.HP);
        DataManager.Instance.HP += X;
        if(DataManager.Instance.HP>= DataManager.Instance.MaxHP)
        {
            DataManager.Instance.HP = DataManager.Instance.MaxHP;
        }
        Debug.Log(DataManager.Instance.HP);
        DataManager.Instance.FireSave();
        SceneManager.LoadScene(1);        
    }
}
