/*
 * Downloads an image from a URL in a coroutine started on the singleton instance. When the request
 * finishes without an error, its texture replaces the RawImage's; otherwise the URL and the error
 * are logged.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 异步下载图片并显示到 RawImage 上。
/// </summary>
public class AsyncImageDownload : MonoSingleton<AsyncImageDownload>
{
    public void SetAsyncImage(string url, RawImage image)
    {
        StartCoroutine(DownloadImage(url, image));
    }

    IEnumerator DownloadImage(string url, RawImage image)
    {
        WWW www = new WWW(url);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            image.texture = www.texture;
        }
        else
        {
            Debug.Log("图片下载失败: " + url + " " + www.error);
        }
    }
}
