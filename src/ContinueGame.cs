using UnityEngine;
using System.IO;     //引入文件操作命名空间
using UnityEngine.SceneManagement;

public class ContinueGame : MonoBehaviour
{
    public struct RoadData
    {
        public int Count;
        public bool Continue;
    }
    /// <summary>
    /// Reads RoadData.txt and uses one Count before moving to the route map (scene 1); with Count
    /// 0 it does nothing. A missing file makes ReadAllText throw.
    /// </summary>
    public void Continue()
    {
        RoadData data = JsonUtility.FromJson<RoadData>(File.ReadAllText(Path.Combine(Application.persistentDataPath, "RoadData.txt"))); //读取文件
        if (data.Count!=0)
        {
            // The decremented count is written back first, so reloading cannot reuse it.
            data.Count--;
            string path = Path.Combine(Application.persistentDataPath, "RoadData.txt");
            string DataJson = JsonUtility.ToJson(data);
            File.WriteAllText(path, DataJson);
            SceneManager.LoadScene(1);
        }
        
    }
}
