// Stand-in for the audio toolkit's AudioController (audio device): logs sounds, remembers the music.
using UnityEngine;

public static class AudioController
{
    static string music;

    public static void Play(string audioID) { Debug.Log("AudioController: Play " + audioID); }

    public static void PlayMusic(string audioID)
    {
        music = audioID;
        Debug.Log("AudioController: PlayMusic " + audioID);
    }

    public static void PlayMusic(string audioID, Transform parentObj, float volume, float delay, float startTime)
    {
        PlayMusic(audioID);
    }

    /// <summary>True for the music last started.</summary>
    public static bool IsPlaying(string audioID) { return music == audioID; }

    public static void SetCategoryVolume(string name, float volume)
    {
        Debug.Log("AudioController: SetCategoryVolume " + name + " " + volume);
    }
}
