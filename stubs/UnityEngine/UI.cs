// Stand-in of the Unity engine: UnityEngine.UI (Text, Image, Button, InputField, Slider, Toggle, layout groups).
namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour { }
    public class MaskableGraphic : Graphic { }
    public class Text : MaskableGraphic
    {
        public string text { get; set; } = "";
    }
    public class Image : MaskableGraphic
    {
        public Sprite sprite { get; set; }
    }
    public class Selectable : MonoBehaviour
    {
        public bool interactable { get; set; } = true;
    }
    public class Button : Selectable { }
    public class InputField : Selectable
    {
        string t = "";
        public string text { get { return t; } set { t = value ?? ""; } }
    }
    public class Slider : Selectable
    {
        float max = 1f, val;
        public float maxValue { get { return max; } set { max = value; this.value = val; } }
        /// <summary>
        /// The lower bound is fixed at 0, and this stub has no minValue or onValueChanged, unlike
        /// Unity's Slider.
        /// </summary>
        public float value { get { return val; } set { val = Mathf.Clamp(value, 0, max); } }
    }
    public class Toggle : Selectable
    {
        public class ToggleEvent : Events.UnityEvent<bool> { }
        public ToggleEvent onValueChanged = new ToggleEvent();
        bool on = true;
        // A change calls the value-changed listeners.
        public bool isOn { get { return on; } set { if (on != value) { on = value; onValueChanged.Invoke(value); } } }
    }
    public class LayoutGroup : MonoBehaviour { }
    public class HorizontalOrVerticalLayoutGroup : LayoutGroup { }
    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup { }
}
