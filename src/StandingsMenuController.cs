/*
 * On Start, fills the standings buttons with the roster by child order and unlocks entries up to
 * heroIndex. ChooseRival records the picked character and its 1-based index and leaves deathmatch
 * mode.
 */
using UnityEngine;
using System;

public class StandingsMenuController : MonoBehaviour {
    public Transform ButtonContent;

    void Start() {
        for (int i = 0; i < ButtonContent.childCount; i++) {
            StandingButton button = ButtonContent.GetChild(i).GetComponent<StandingButton>();
            button.character = GameController.characters[i];
            button.CharacterName.text = button.character.Name;
            button.Enabled = i <= GameController.heroIndex;
        }
    }

    public void ChooseRival(StandingButton button) {
        GameController.character = button.character;
        // The index is 1-based, so choosing Rex gives 1.
        GameController.enemyIndex = Array.IndexOf(GameController.characters, button.character) + 1;
        GameController.isDeathmatch = false;
    }
}
