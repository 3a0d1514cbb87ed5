/*
 * Plays the clip named by audioName through AudioController, either once at Start or on every
 * pointer click, depending on type.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class PlaySound : MonoBehaviour,IPointerClickHandler
{
    public string audioName;
    /// <summary>
    /// Defaults to click, so the sound waits for a click unless type is set to start.
    /// </summary>
    public Type type = Type.click;

    void Start()
    {
        if (type == Type.start)
            AudioController.Play(audioName);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (type == Type.click)
            AudioController.Play(audioName);
    }

    public enum Type
    {
        start,
        click,
    }
}
