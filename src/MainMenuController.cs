/*
 * Shows the name-entry panel at start when the stored hero name is empty, and on edit saves the
 * typed text to GameController and hides the panel again.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuController : MonoBehaviour {
    public Animator inputNameAnim;
    public InputField inputName;
	// Use this for initialization
	void Start () {
        // A null name is not equal to string.Empty, so the prompt appears only for an empty
        // string.
        if (GameController.heroName == string.Empty)
        {
            InputNameShow();
        }
	}

    public void InputNameShow()
    {
        // The Animator's isHidden flag drives panel visibility; false shows it.
        inputNameAnim.SetBool("isHidden", false);
    }

    public void InputNameHide()
    {
        inputNameAnim.SetBool("isHidden", true);
    }

    public void HeroNameChanged()
    {
        GameController.heroName = inputName.text;
        InputNameHide();
    }
}
