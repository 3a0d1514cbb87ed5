// Stand-in for the loading-cover prefab (Resources "ui/Loading") that Golbal.LoadScene instantiates.
using UnityEngine;
using static Player.Build;

namespace Player
{
    [Prefab("ui/Loading")]
    static class LoadingPrefab
    {
        static GameObject Build()
        {
            RectTransform root = Rect("Loading");
            Loading loading = Add<Loading>(root.gameObject);
            loading.Left = Rect("Left", root);
            loading.Right = Rect("Right", root);
            loading.Center = Rect("Center", root);
            // The doors wait off screen and the centre piece at scale 0 until LoadIn brings them in.
            loading.Left.anchoredPosition = new Vector2(-1600f, 0f);
            loading.Right.anchoredPosition = new Vector2(1600f, 0f);
            loading.Center.localScale = Vector3.zero;
            return root.gameObject;
        }
    }
}
