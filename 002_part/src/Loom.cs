using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 把任意线程（如 LeanCloud 的 ContinueWith）里的回调排到主线程，在之后某帧的 Update 中执行。
/// 运行它的对象在主线程上创建（MonoSingleton 每个场景第一次查找时），并跨场景保留。
/// </summary>
public class Loom : MonoBehaviour
{
    private static readonly List<Action> actions = new List<Action>();
    private static Loom runner;

    /// <summary>
    /// 线程安全：只入队，不接触 Unity 对象。
    /// </summary>
    public static void QueueOnMainThread(Action action)
    {
        lock (actions)
        {
            actions.Add(action);
        }
    }

    /// <summary>
    /// 仅在主线程调用：没有运行对象时创建一个 DontDestroyOnLoad 的 "Loom"。
    /// </summary>
    public static void Initialize()
    {
        if (runner == null)
        {
            runner = new GameObject("Loom").AddComponent<Loom>();
            DontDestroyOnLoad(runner.gameObject);
        }
    }

    void Update()
    {
        Action[] current;
        lock (actions)
        {
            current = actions.ToArray();
            actions.Clear();
        }
        foreach (Action action in current)
        {
            action();
        }
    }
}
