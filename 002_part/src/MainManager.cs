/*
 * Main-scene singleton that finds the scene's UI components once in Awake, so other scripts can
 * reach them through the instance. It starts the main music only if it is not already playing, and
 * opens the quit panel on Escape.
 */
using UnityEngine;

public class MainManager : MonoSingleton<MainManager>
{
    [HideInInspector]
    public MainUI theMainUI;

    [HideInInspector]
    public GiftUI theGiftUI;

    [HideInInspector]
    public LotteryUI theLotteryUI;

    [HideInInspector]
    public KTplayLeaderBoardUI theKTplayLeaderBoardUI;

    void Awake()
    {
        theMainUI = FindObjectOfType<MainUI>();
        theGiftUI = FindObjectOfType<GiftUI>();
        theLotteryUI = FindObjectOfType<LotteryUI>();
        theKTplayLeaderBoardUI = FindObjectOfType<KTplayLeaderBoardUI>();
    }
    // Use this for initialization
    void Start()
    {
        if (!AudioController.IsPlaying("mainBG"))
        {
            AudioController.PlayMusic("mainBG");
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            theMainUI.OpenQuitPanel();
        }
    }
}
