using UnityEngine;

/// <summary>
/// 单例基类：Instance 是当前场景中的 T，每个场景查找一次；场景中没有时新建一个以 T 命名的 GameObject。
/// 场景切换销毁旧实例后缓存失效（Unity null），DontDestroyOnLoad 的实例继续有效。
/// </summary>
public class MonoSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                // Worker threads cannot create Loom's runner, so the first lookup of a scene does.
                Loom.Initialize();
                instance = FindObjectOfType<T>();
                if (instance == null)
                {
                    instance = new GameObject(typeof(T).Name).AddComponent<T>();
                }
            }
            return instance;
        }
    }
}
