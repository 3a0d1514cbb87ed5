using UnityEngine;

/// <summary>
/// Holds the TipsUI found in the hero scene; it stays null until Start has run.
/// </summary>
public class HeroManager : MonoSingleton<HeroManager>
{
    [HideInInspector]
    public TipsUI theTipsUI;

    void Start()
    {
        theTipsUI = FindObjectOfType<TipsUI>();
    }
}
