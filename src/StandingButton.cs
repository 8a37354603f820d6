/*
 * Locks or unlocks a character button: the Enabled setter updates the lock icon, the Button's
 * interactability and the avatar tint together, and the getter reads back interactability.
 */
using UnityEngine;
using UnityEngine.UI;

public class StandingButton : MonoBehaviour {
	public Image Avatar;
	public Image AvatarBorder;
	public Text CharacterName;
	public Image Lock;
	public Character character;

	public bool Enabled {
		get {
			return GetComponent<Button> ().interactable;
		}
		set {
			Lock.enabled = !value;
			GetComponent<Button> ().interactable = !Lock.enabled;
			if (Lock.enabled) {
				// The avatar takes the lock's colour and the border is dimmed to half alpha.
				Avatar.color = Lock.color;
				AvatarBorder.color = NewColor (AvatarBorder.color, 0.5f);
			} else {
				AvatarBorder.color = NewColor (AvatarBorder.color, 1.0f);

			}
		}
	}

	/// <summary>
	/// Color is a struct, so only this copy gets the new alpha.
	/// </summary>
	Color NewColor(Color c, float a) {
		c.a = a;
		return c;
	}
}
