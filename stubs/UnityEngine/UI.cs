// Stand-in for the Unity engine: the uGUI components and the event system, holding the state that
// the game sets and reads.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; set; }

        void OnEnable() { current = this; }
    }

    public class PointerEventData
    {
        /// <summary>
        /// The event system argument is ignored here, while Unity's PointerEventData keeps it.
        /// </summary>
        public PointerEventData(EventSystem eventSystem) { }

        public Vector2 position { get; set; }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        [SerializeField] Color m_Color = Color.white;

        public Color color { get { return m_Color; } set { m_Color = value; } }
    }

    public class Text : Graphic
    {
        [SerializeField] string m_Text = string.Empty;
        [SerializeField] Font m_Font;

        public string text { get { return m_Text; } set { m_Text = value ?? string.Empty; } }
        public Font font { get { return m_Font; } set { m_Font = value; } }
    }

    public class Image : Graphic
    {
        [SerializeField] Sprite m_Sprite;
        [SerializeField] float m_FillAmount = 1f;

        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
        public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); } }
    }

    /// <summary>
    /// This Button has no members here, while Unity's Button has an onClick event and an
    /// interactable state.
    /// </summary>
    public class Button : MonoBehaviour { }

    public class InputField : MonoBehaviour
    {
        [SerializeField] string m_Text = string.Empty;

        public string text { get { return m_Text; } set { m_Text = value ?? string.Empty; } }
    }

    public class Slider : MonoBehaviour
    {
        [SerializeField] float m_Value;

        /// <summary>
        /// The value is stored unclamped here, while Unity's Slider keeps it between its minValue
        /// and maxValue.
        /// </summary>
        public float value { get { return m_Value; } set { m_Value = value; } }
    }

    public class Scrollbar : MonoBehaviour
    {
        [SerializeField] float m_Value;

        public float value { get { return m_Value; } set { m_Value = Mathf.Clamp01(value); } }
    }

    public class Dropdown : MonoBehaviour
    {
        [Serializable]
        public class OptionData
        {
            [SerializeField] string m_Text;

            public OptionData(string text) { m_Text = text; }

            public string text { get { return m_Text; } set { m_Text = value; } }
        }

        [SerializeField] Text m_CaptionText;
        [SerializeField] List<OptionData> m_Options = new List<OptionData>();
        [SerializeField] int m_Value;

        public Text captionText { get { return m_CaptionText; } set { m_CaptionText = value; } }
        public List<OptionData> options { get { return m_Options; } set { m_Options = value; } }

        // As in Unity, setting the current value again, or any value with no options, does nothing.
        public int value
        {
            get { return m_Value; }
            set
            {
                if (value == m_Value || m_Options.Count == 0) return;
                m_Value = (int)Mathf.Clamp(value, 0, m_Options.Count - 1);
                if (m_CaptionText != null) m_CaptionText.text = m_Options[m_Value].text;
            }
        }
    }
}
