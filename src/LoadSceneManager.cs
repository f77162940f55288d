/*
 * The stage counter is kept as JSON in RoadData.txt under persistentDataPath; LoadScene reads it,
 * increments it and writes it back before loading.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Advances the saved stage and loads scene 3 for stages 4, 8 and 12, and scene 2 otherwise.
/// </summary>
public class LoadSceneManager : MonoBehaviour
{
    public struct RoadData
    {
        public int Count;
        public bool Continue;
    }
    
    public void LoadScene()
    {
        int number = LoadRoad();
        number++;
        Debug.Log(number);
        SaveRoad(number);
        // A stored 3 becomes 4 and loads scene 3; a stored 4 becomes 5 and loads scene 2.
        if (number == 4 || number == 8 ||number == 12)
        {
            SceneManager.LoadScene(3);
        }
        else
        {
            SceneManager.LoadScene(2);
        }
        
    }
    
    private int LoadRoad()
    {
        string path = Path.Combine(Application.persistentDataPath, "RoadData.txt");
        // The file must already exist, because File.ReadAllText throws if it is missing.
        string roaddate = File.ReadAllText(path);
        RoadData roadData = JsonUtility.FromJson<RoadData>(roaddate);
        return roadData.Count;
    }

    private void SaveRoad(int i)
    {
        // A new struct each time, so Continue is always written as false.
        RoadData roadData = new RoadData();
        string roadFile = Path.Combine(Application.persistentDataPath, "RoadData.txt");

        roadData.Count = i;
        string roaddate = JsonUtility.ToJson(roadData);
        File.WriteAllText(roadFile, roaddate);

    }
}
