/*
 * A level pad that records whether it is held and reports its code to LevelController when pressed
 * and released, without reading the pointer data.
 */
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ButtonEx : Button {
    public char code;
    public bool pressed;

    public override void OnPointerDown(PointerEventData eventData) {
        pressed = true;
        LevelController.Instance.OnButtonDown(code);
    }

    public override void OnPointerUp(PointerEventData eventData) {
        pressed = false;
        LevelController.Instance.OnButtonUp(code);
    }
}
