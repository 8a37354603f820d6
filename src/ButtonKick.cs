/*
 * A store button for one kick, looked up by name on each use: it shows "owned" or the price, is
 * clickable only when the kick is unowned and heroIndex has reached its level, and buys through
 * the store.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class ButtonKick : MonoBehaviour {
    public string kickName;
    public StoreMenuController store;

    KickDesc kick
    { get { return Array.Find(GameController.kicks, k => k.name == kickName); } }

    public void UpdateButtonState() {
        GetComponent<Text>().text = kick.name + (kick.enabled ? " owned" : " $" + kick.price);
        GetComponent<Button>().interactable = !kick.enabled && GameController.heroIndex >= kick.level;
    }

    public void OnClick() {
        store.BuyKick(kick);
    }
}
