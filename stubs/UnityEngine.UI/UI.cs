// Stand-in for Unity's UI package (UnityEngine.UI): texts, images, buttons, sliders and scrollbars.
// Nothing is drawn; each element keeps the values that the scripts and the host set and read.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public enum Type { Simple, Filled }

        float fill = 1f;
        public Sprite sprite;
        public Type type;

        /// <summary>How much of a filled image shows, 0..1.</summary>
        public float fillAmount
        {
            get => fill;
            set => fill = Mathf.Clamp01(value);
        }
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public class Slider : Selectable
    {
        float max = 1f, current;

        public float maxValue
        {
            get => max;
            set { max = value; this.value = current; }
        }

        /// <summary>Always within 0..maxValue.</summary>
        public float value
        {
            get => current;
            set => current = value < 0f ? 0f : value > max ? max : value;
        }
    }

    public class Scrollbar : Selectable
    {
        float position;

        public float value
        {
            get => position;
            set => position = Mathf.Clamp01(value);
        }
    }
}
