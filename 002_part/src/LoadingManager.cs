/*
 * Shows one lazily built "加载中..." text while a request runs and hides it afterwards. An error also
 * hides the text and shows a red banner.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 网络请求时的加载提示：LoadStart 显示，LoadStop 隐藏，LoadError 隐藏并提示网络无法响应。
/// </summary>
public class LoadingManager : MonoSingleton<LoadingManager>
{
    private GameObject indicator;

    public void LoadStart()
    {
        // A destroyed indicator compares equal to null in Unity, so after a scene change a new one
        // is built.
        if (indicator == null)
        {
            // Built once per scene, under the scene's "Canvas" when there is one.
            indicator = new GameObject("LoadingIndicator", typeof(RectTransform));
            GameObject canvas = GameObject.Find("Canvas");
            if (canvas != null)
            {
                indicator.transform.SetParent(canvas.transform, false);
            }
            indicator.AddComponent<Text>().text = "加载中...";
        }
        indicator.SetActive(true);
    }

    public void LoadStop()
    {
        if (indicator != null)
        {
            indicator.SetActive(false);
        }
    }

    public void LoadError()
    {
        LoadStop();
        MonoSingleton<TipsManager>.Instance.ShowBannerTips("网络无法响应!", -1);
    }
}
