/*
 * Runs the store screen. It shows the money balance, which counts one dollar per step toward
 * GameController.money, and it refreshes every kick button after enabled kicks are loaded or a
 * kick is bought. Buying deducts the price, enables the kick by name, redraws the buttons, then
 * restarts the count.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class StoreMenuController : MonoBehaviour {
    public Text money;
    public Transform ButtonContent;

    /// <summary>
    /// Parses the label back without its leading '$', e.g. "$150" gives 150, so the label itself
    /// holds the animation's current value.
    /// </summary>
    int DisplayMoney
    { get { return int.Parse(money.text.Substring(1)); } set { money.text = "$" + value.ToString(); } }
	// Use this for initialization
	void Start () {
        // Set before the coroutine starts so the opening balance appears at once instead of
        // counting up.
        DisplayMoney = GameController.money;
        StartCoroutine(UpdateMoneyState());
        GameController.LoadEnabledKicks();
        UpdateButtonStates();
    }

    void UpdateButtonStates()
    {
        for(int i = 0; i < ButtonContent.childCount; i++)
        {
            ButtonContent.GetChild(i).GetComponent<ButtonKick>().UpdateButtonState();
        }
    }

    public void BuyKick(KickDesc kick)
    {
        GameController.money -= kick.price;
        GameController.KickEnable(kick.name);
        UpdateButtonStates();
        StartCoroutine(UpdateMoneyState());
    }

    public IEnumerator UpdateMoneyState()
    {
        // Steps one unit every 0.01 s or slower, so a 300 drop takes at least 3 s; two running
        // copies both step, which speeds the count.
        while (GameController.money != DisplayMoney)
        {
            if(DisplayMoney > GameController.money)
            {
                DisplayMoney--;
            }
            else
            {
                DisplayMoney++;
            }
            yield return new WaitForSeconds(0.01f);
        }
    }
}
