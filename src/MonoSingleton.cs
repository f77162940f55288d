/*
 * Generic base whose Instance getter finds an active object of type T on first use and caches it;
 * Awake destroys this object if an instance is already cached.
 */
using UnityEngine;

public class MonoSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
    //被继承后，脚本可以通过MonoSingleton.Instance保证整个项目只有唯一一个脚本类
    private static T instance;
    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<T>();
            }
            
            return instance;
        }
    }

    private void Awake()
    {
        if(instance != null)
        {
            Destroy(gameObject);
        }
    }
}
