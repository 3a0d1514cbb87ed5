/*
 * Singleton that finds the scene's ShopUI on Start and keeps a reference to it.
 */
using UnityEngine;

public class ShopManager : MonoSingleton<ShopManager>
{
    [HideInInspector]
    public ShopUI theShopUI;
    void Start()
    {
        theShopUI = FindObjectOfType<ShopUI>();
    }

}
