// Stand-in for Unity's UI (UnityEngine.UI): the components the scripts read and write. Nothing is
// drawn; they hold their values for the scripts and for host code.
using System.Collections.Generic;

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

    public class Image : Graphic { }

    public class Slider : Behaviour
    {
        public float maxValue = 1f;
        private float current;

        public float value { get { return current; } set { current = Mathf.Clamp(value, 0f, maxValue); } }
    }

    public class Dropdown : Behaviour
    {
        public class OptionData
        {
            public string text;
            public OptionData(string text) { this.text = text; }
        }

        public int value;
        public Text captionText;
        public List<OptionData> options = new List<OptionData>();
    }

    public class Button : Behaviour { }

    public class ScrollRect : Behaviour { }

    public class HorizontalLayoutGroup : Behaviour { }
}
