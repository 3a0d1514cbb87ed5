// Stand-in for Unity's UI (UnityEngine.UI): graphics, buttons, toggles and sliders. Nothing is drawn.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public interface ICanvasRaycastFilter
    {
        bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera);
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        Color m_Color = Color.white;
        public Color color { get { return m_Color; } set { m_Color = value; } }
    }

    public class Text : Graphic
    {
        string m_Text = "";
        int m_FontSize = 14;
        public string text { get { return m_Text; } set { m_Text = value ?? ""; } }
        public int fontSize { get { return m_FontSize; } set { m_FontSize = value; } }
    }

    public class Image : Graphic
    {
        Sprite m_Sprite;
        float m_FillAmount = 1f;
        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
        public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Math.Min(Math.Max(value, 0f), 1f); } }
    }

    public class RawImage : Graphic
    {
        Texture m_Texture;
        public Texture texture { get { return m_Texture; } set { m_Texture = value; } }
    }

    public class Selectable : MonoBehaviour
    {
        bool m_Interactable = true;
        Image m_Image;
        public bool interactable { get { return m_Interactable; } set { m_Interactable = value; } }
        // Unset, it is the Image on the same object (as the editor fills it in).
        public Image image
        {
            get { if (m_Image == null) m_Image = GetComponent<Image>(); return m_Image; }
            set { m_Image = value; }
        }
        internal bool Clickable() { return interactable && enabled && gameObject.activeInHierarchy; }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }

        ButtonClickedEvent m_OnClick = new ButtonClickedEvent();
        public ButtonClickedEvent onClick { get { return m_OnClick; } set { m_OnClick = value; } }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            // eventData is ignored, so a click with any mouse button fires onClick, while Unity's
            // Button answers only the left button.
            if (Clickable()) onClick.Invoke();
        }
    }

    public class Toggle : Selectable, IPointerClickHandler
    {
        [Serializable] public class ToggleEvent : UnityEvent<bool> { }

        bool m_IsOn;
        ToggleGroup m_Group;
        ToggleEvent m_OnValueChanged = new ToggleEvent();
        public ToggleEvent onValueChanged { get { return m_OnValueChanged; } }
        public ToggleGroup group { get { return m_Group; } set { m_Group = value; } }

        // In an active group, turning one on turns the others off (each fires false); the last one on stays on.
        public bool isOn
        {
            get { return m_IsOn; }
            set
            {
                if (m_IsOn == value) return;
                bool grouped = m_Group != null && m_Group.enabled && m_Group.gameObject.activeInHierarchy && enabled && gameObject.activeInHierarchy;
                if (grouped && !value && !m_Group.AnyOtherOn(this)) return;
                m_IsOn = value;
                if (grouped && value)
                    foreach (var t in m_Group.Members())
                        if (t != this) t.isOn = false;
                onValueChanged.Invoke(m_IsOn);
            }
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            // eventData is ignored here too, while Unity's Toggle answers only the left button.
            if (Clickable()) isOn = !isOn;
        }
    }

    public class ToggleGroup : MonoBehaviour
    {
        // The group's toggles: those of the live scene that are active and enabled and name this group.
        internal Toggle[] Members()
        {
            var list = new System.Collections.Generic.List<Toggle>();
            foreach (var o in Host.LiveObjects(typeof(Toggle)))
            {
                var t = (Toggle)o;
                if (t.group == this && t.enabled && t.gameObject.activeInHierarchy) list.Add(t);
            }
            return list.ToArray();
        }

        internal bool AnyOtherOn(Toggle except)
        {
            foreach (var t in Members()) if (t != except && t.isOn) return true;
            return false;
        }
    }

    public class Slider : Selectable
    {
        [Serializable] public class SliderEvent : UnityEvent<float> { }

        float m_MaxValue = 1f, m_Value;
        SliderEvent m_OnValueChanged = new SliderEvent();
        public SliderEvent onValueChanged { get { return m_OnValueChanged; } }
        public float maxValue { get { return m_MaxValue; } set { m_MaxValue = value; this.value = m_Value; } }

        // Kept between 0 and maxValue; a change fires onValueChanged.
        public float value
        {
            get { return m_Value; }
            set
            {
                // The lower bound is always 0, because this Slider has no minValue, unlike
                // Unity's.
                float v = Math.Min(Math.Max(value, 0f), m_MaxValue);
                if (v == m_Value) return;
                m_Value = v;
                onValueChanged.Invoke(v);
            }
        }
    }
}
