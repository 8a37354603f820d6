/*
 * Runs one fight level. Start sets up the hero's health bar and one enemy cloned from the hero, or
 * in deathmatch a first red enemy. Update then adds enemies every ten seconds in deathmatch, sends
 * keyboard keys through the same OnButtonDown path the public handlers give on-screen buttons, and
 * sets hero movement. Presses build a string of codes whose last one to three characters are tried
 * as kicks. Win and Lost set GameController.isPause, animate a result text and load the main menu
 * after 2.5 seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;
using System;
using System.Collections.Generic;

public class LevelController : MonoBehaviour {
    /// <summary>
    /// Assigned in Awake, so whichever instance woke last is the one reachable here.
    /// </summary>
    public static LevelController Instance { get; private set; }
    public Hero hero;
    public Text TextResult;
    public List<Hero> enemies;
    private float NEW_ENEMY_DISTANCE = 18;
    private float TIME_BETWEEN_NEW_ENEMY = 10;
    private float timeBetweenNewEnemy;
    private Transform heroTrans;
    public Transform leftWall;
    public Transform rightWall;
    public Slider heroSlider;
    public Image heroAvatar;
    public Text heroName;
    public Slider enemySlider;
    public Image enemyAvatar;
    public Text enemyName;

    public float timeAfterButtonDown;
    public float timeButtonPress;
    /// <summary>
    /// Holds the pressed codes: '&lt;' and '&gt;' for movement, 'A' to 'C' for kicks. It is cleared
    /// only when a kick succeeds.
    /// </summary>
    public string buttonCode = string.Empty;
    /// <summary>
    /// A movement key joins a kick attempt only if pressed within 0.7 seconds of the previous
    /// press. For 0.17 seconds after any press, MoveHero keeps the last move value.
    /// </summary>
    float TB_BUTTON_DOWN = 0.7f;
    float TB_BUTTON_PRESS = 0.17f;

    public ButtonEx btnLeft;
    public ButtonEx btnRight;
    public ButtonEx btnKick1;
    public ButtonEx btnKick2;
    public ButtonEx btnKick3;

    public void Awake() {
        Instance = this;
    }

    void Start() {
        hero.character = GameController.hero;
        GameController.isPause = false;
        heroTrans = hero.GetComponent<Transform>();
        heroSlider.maxValue = hero.health;
        heroSlider.value = hero.health;
        heroName.text = hero.character.Name;

        if (!GameController.isDeathmatch) {
            Hero e = Instantiate(hero);
            // The clone stands 20 units to the right of the hero at the same height and depth.
            e.GetComponent<Transform>().position = new Vector3(heroTrans.position.x + 20, heroTrans.position.y, heroTrans.position.z);
            e.IsHero = false;
            e.HealthLine = enemySlider;
            e.Avatar = enemyAvatar;
            e.character = GameController.character;
            enemySlider.maxValue = e.health;
            enemySlider.value = e.health;
            enemyName.text = e.character.Name;
        } else {
            // Deathmatch has no single enemy bar, so the hero bar is moved to the top centre, 100
            // units below its anchor.
            Destroy(GameObject.Find("Enemy_Line"));
            RectTransform hrt = GameObject.Find("Hero_Line").GetComponent<RectTransform>();
            hrt.anchorMin = new Vector2(0.5f, 1);
            hrt.anchorMax = new Vector2(0.5f, 1);
            hrt.anchoredPosition = new Vector2(0, -100);

            enemies = new List<Hero>();
            enemies.Add(NewEnemy());
        }
    }

    private Hero NewEnemy() {
        Vector3 v;
        // With the hero at x=5 and the right wall at x=20, 23 is not below 20, so the enemy spawns
        // at x=-13.
        if (heroTrans.position.x + NEW_ENEMY_DISTANCE < rightWall.position.x) {
            v = new Vector3(heroTrans.position.x + NEW_ENEMY_DISTANCE, heroTrans.position.y, heroTrans.position.z);
        } else {
            v = new Vector3(heroTrans.position.x - NEW_ENEMY_DISTANCE, heroTrans.position.y, heroTrans.position.z);
        }
        // Cloning the hero's transform copies its whole object. The copy gets 20 health, no health
        // bar and a red tint.
        Transform t = Instantiate(heroTrans, v, heroTrans.rotation);
        Hero h = t.GetComponent<Hero>();
        h.IsHero = false;
        h.character = hero.character;
        h.health = 20;
        h.HealthLine = null;
        h.GetComponent<SpriteRenderer>().color = Color.red;
        return h;
    }

    private void CheckInputKey(KeyCode key, char buttonCode) {
        if (Input.GetKeyDown(key)) {
            OnButtonDown(buttonCode);
        }
        if (Input.GetKeyUp(key)) {
            OnButtonUp(buttonCode);
        }
    }

    void Update() {
        if (GameController.isDeathmatch) {
            // The timer is reset to zero rather than reduced by the interval, so time past ten
            // seconds is dropped.
            timeBetweenNewEnemy += Time.deltaTime;
            if (timeBetweenNewEnemy > TIME_BETWEEN_NEW_ENEMY) {
                enemies.Add(NewEnemy());
                timeBetweenNewEnemy = 0;
            }
        }

        CheckInputKey(KeyCode.LeftArrow, '<');
        CheckInputKey(KeyCode.RightArrow, '>');

        CheckInputKey(KeyCode.Alpha1, 'A');
        CheckInputKey(KeyCode.Alpha2, 'B');
        CheckInputKey(KeyCode.Alpha3, 'C');

        timeButtonPress += Time.deltaTime;
        timeAfterButtonDown += Time.deltaTime;

        MoveHero();
    }

    bool Kick() {
        if (buttonCode == string.Empty) {
            return false;
        }
        // Longest suffix first: for "<>AB" it tries ">AB", then "AB", then "B", and stops at the
        // first one hero.Kick accepts. An unknown code passes the default KickDesc to hero.Kick.
        for (int i = Mathf.Min(3, buttonCode.Length); i > 0; i--) {
            string code = buttonCode.Substring(buttonCode.Length - i);
            KickDesc kick;
            hero.KicksByCode.TryGetValue(code, out kick);
            if (hero.Kick(kick)) {
                return true;
            }
        }
        return false;
    }

    void MoveHero() {
        if (timeAfterButtonDown < TB_BUTTON_PRESS) {
            return;
        }

        if (Input.GetKey(KeyCode.LeftArrow) || btnLeft.pressed) {
            hero.move = -1;
        } else if (Input.GetKey(KeyCode.RightArrow) || btnRight.pressed) {
            hero.move = 1;
        } else {
            hero.move = 0;
        }

        // If the last two codes are "<<" or ">>", the current move is tripled, so a held left key
        // gives -3 instead of -1.
        if (buttonCode.Length > 1) {
            string move = buttonCode.Substring(buttonCode.Length - 2);
            if (move == "<<" || move == ">>") {
                hero.move *= 3;
            }
        }
    }

    public void Win() {
        // Outside deathmatch, beating an enemy with a higher index raises heroIndex to that index.
        if (!GameController.isDeathmatch && GameController.enemyIndex > GameController.heroIndex) {
            GameController.heroIndex = GameController.enemyIndex;
        }
        StartCoroutine(OnLevelEnd("П о б е д а", Color.green));
        Invoke("EndLevel", 2.5f);
    }

    public void Lost() {
        StartCoroutine(OnLevelEnd("П о р а ж е н и е", Color.red));
        Invoke("EndLevel", 2.5f);
    }

    IEnumerator OnLevelEnd(string text, Color color) {
        GameController.isPause = true;
        TextResult.text = text;
        TextResult.color = color;
        // Each step cuts the font by 5 points and raises alpha by 1/255 while it is below 1. From
        // size 100 this takes ten steps of about 0.01 seconds.
        while (TextResult.fontSize > 50) {
            TextResult.fontSize -= 5;
            if (TextResult.color.a < 1) {
                TextResult.color = new Color(TextResult.color.r, TextResult.color.g, TextResult.color.b, TextResult.color.a + 1f / 255);
            }
            yield return new WaitForSeconds(0.01f);
        }
    }

    public void OnButtonDown(char code) {
        buttonCode = buttonCode.Trim() + code;
        // A kick is tried for any kick button, or for a movement key pressed soon after the last
        // press. The timer is reset afterwards, so the next press is measured from this one.
        if (timeAfterButtonDown < TB_BUTTON_DOWN || (code != '<' && code != '>')) {
            if (Kick()) {
                buttonCode = string.Empty;
            }
        }
        timeAfterButtonDown = 0;
    }

    public void OnButtonUp(char code) {
    }

    public void EndLevel() {
        SceneManager.LoadScene("MainMenu");
    }
}
