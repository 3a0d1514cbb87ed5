/*
 * Forwards Unity EventSystem pointer and selection callbacks on one GameObject to delegates that
 * callers assign, each invoked with that GameObject, and adds a long-press delegate that repeats
 * while the pointer is held. Callers get the component through Get and assign the delegates they
 * need; the EventSystem then calls the handler methods. OnPointerDown arms a press timestamp,
 * Update polls it every frame, and OnPointerUp or OnPointerExit disarms it.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class EventTriggerListener : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerEnterHandler, IPointerExitHandler, IPointerUpHandler, ISelectHandler, IUpdateSelectedHandler
{
    /// <summary>
    /// Every callback receives the GameObject this component sits on, not the event data, so
    /// handlers cannot read pointer position or button.
    /// </summary>
    public delegate void VoidDelegate(GameObject go);
    //委托；
    public VoidDelegate onClick;
    public VoidDelegate onDown;
    public VoidDelegate onEnter;
    public VoidDelegate onExit;
    public VoidDelegate onUp;
    public VoidDelegate onSelect;
    public VoidDelegate onUpdateSelect;

    /// <summary>
    /// Fires repeatedly while the pointer stays down, and it must be assigned before the press,
    /// because OnPointerDown only arms the timer when it is non-null.
    /// </summary>
    public VoidDelegate onLongClick;
    private bool isPointDown;//是否按下的状态标记
    /// <summary>
    /// Time.time of the press or of the last long-click firing; Update measures the 0.2 second
    /// interval from it.
    /// </summary>
    private float lastTime = 0;

    /// <summary>
    /// 获取对象；
    /// </summary>
    /// <param name="go"></param>
    /// <returns></returns>
    public static EventTriggerListener Get(GameObject go)
    {
        // Reuses an existing listener, so repeated Get calls on one object share the same
        // delegates instead of adding more components.
        EventTriggerListener listener = go.GetComponent<EventTriggerListener>();
        if (listener == null)
        {
            listener = go.AddComponent<EventTriggerListener>();
        }
        return listener;
    }
    /// <summary>
    /// 点击；
    /// </summary>
    /// <param name="eventData"></param>
    public void OnPointerClick(PointerEventData eventData)
    {
        if (onClick != null)
        {
            onClick(gameObject);
        }
    }

    /// <summary>
    /// 按下；
    /// </summary>
    /// <param name="eventData"></param>
    public void OnPointerDown(PointerEventData eventData)
    {
        if (onDown != null)
        {
            onDown(gameObject);
        }
        if (onLongClick != null)
        {
            isPointDown = true;
            lastTime = Time.time;
        }
    }
    /// <summary>
    /// 进入；
    /// </summary>
    /// <param name="eventData"></param>
    public void OnPointerEnter(PointerEventData eventData)
    {
        if (onEnter != null)
        {
            onEnter(gameObject);
        }
    }
    /// <summary>
    /// 退出；
    /// </summary>
    /// <param name="eventData"></param>
    public void OnPointerExit(PointerEventData eventData)
    {
        // Leaving the object cancels the long press even if the button is still held, so dragging
        // off stops the repeats.
        isPointDown = false;
        if (onExit != null)
        {
            onExit(gameObject);
        }
    }
    /// <summary>
    /// 抬起；
    /// </summary>
    /// <param name="eventData"></param>
    public void OnPointerUp(PointerEventData eventData)
    {
        isPointDown = false;
        if (onUp != null)
        {
            onUp(gameObject);
        }
    }
    /// <summary>
    /// 选择；
    /// </summary>
    /// <param name="eventData"></param>
    public void OnSelect(BaseEventData eventData)
    {
        if (onSelect != null)
        {
            onSelect(gameObject);
        }
    }
    /// <summary>
    /// 更新选择；
    /// </summary>
    /// <param name="eventData"></param>
    public void OnUpdateSelected(BaseEventData eventData)
    {
        if (onUpdateSelect != null)
        {
            onUpdateSelect(gameObject);
        }
    }

    private void Update()
    {
        //做按下检测方法判断；
        if (onLongClick != null)
        {
            // Example: pressed at t=1.00, the first call comes on the first frame after t=1.20,
            // say 1.21, which resets lastTime, so the next call comes after 1.41; the check runs
            // once per frame, so the real gap is at least 0.2 seconds.
            if (isPointDown && Time.time - lastTime > 0.2f)
            {
                lastTime = Time.time;
                onLongClick(gameObject);
            }
        }
    }
}
