// Stands in for Unity's UI: the controls that the game and the example use.
using System;
using UnityEngine.EventSystems;

namespace UnityEngine.UI;

public class Text : MonoBehaviour {
    public Color color;
    public string text;
    public int fontSize;
}

public class Image : MonoBehaviour {
    public Color color;
}

public class Selectable : MonoBehaviour {
    public bool interactable = true;
    public virtual void OnPointerDown(PointerEventData eventData) { }
    public virtual void OnPointerUp(PointerEventData eventData) { }
}

public class Button : Selectable {
    public Action onClick;
}

public class Toggle : Selectable {
    bool on;
    public Action<bool> onValueChanged;
    public bool isOn { get => on; set { on = value; onValueChanged?.Invoke(value); } }
}

public class Slider : Selectable {
    float current;
    public float maxValue = 1;
    public Action<float> onValueChanged;
    /// <summary>
    /// Unlike Unity's Slider, this setter neither clamps to the range nor skips an unchanged value.
    /// </summary>
    public float value { get => current; set { current = value; onValueChanged?.Invoke(value); } }
}

public class InputField : Selectable {
    public string text;
    public Action<string> onEndEdit;
}
