// Plain stand-in for Unity's UI (UnityEngine.UI), part of the engine stand-in: the components that
// the scripts and the example use, with nothing drawn. The example runs onClick for a tap.
using System;

namespace UnityEngine.UI
{
    public class Text : Component { public string text; }
    public class Image : Component { public Sprite sprite; }
    public class Button : Behaviour { public Action onClick; }

    public class Slider : Component
    {
        float current;
        public Action onValueChanged;
        public float value { get { return current; } set { current = value; if (onValueChanged != null) onValueChanged(); } }
    }
}
