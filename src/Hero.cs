/*
 * Runs one fighter, either the player or a rival according to IsHero. Update moves it along x at
 * Speed and clamps it between LevelController's walls, and a rival steers itself toward the hero
 * and punches. Kick damages each fighter of the other side within Reach. Damage lowers health,
 * updates the bar, vibrates for the player and ends the fight through LevelController. While
 * GameController's pause flag is set, movement and kicks stop.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;
using System;

public class Hero : MonoBehaviour {
    public Character character;
    public float health = 100, move;
    public bool IsHero = true;
    public Slider HealthLine;
    public Image Avatar;
    const float Speed = 5, Reach = 3, KickInterval = 2;
    float timeAfterKick;

    public Dictionary<string, KickDesc> KicksByCode
    { get { return GameController.kicks.ToDictionary(kick => kick.code); } }

    void Update() {
        if (GameController.isPause) {
            return;
        }
        if (!IsHero) {
            // A rival walks up to the hero and punches it within reach.
            float distance = LevelController.Instance.hero.transform.position.x - transform.position.x;
            // Move is -1, 0 or 1: with the hero at -8 and the rival at 8 the distance is -16, so
            // the rival walks left until it is within 3 units.
            move = Math.Abs(distance) > Reach ? Math.Sign(distance) : 0;
            timeAfterKick += Time.deltaTime;
            if (move == 0 && timeAfterKick > KickInterval) {
                timeAfterKick = 0;
                Kick(GameController.kicks[0]);
            }
        }
        Vector3 position = transform.position;
        position.x = Math.Clamp(position.x + move * Speed * Time.deltaTime, LevelController.Instance.leftWall.position.x, LevelController.Instance.rightWall.position.x);
        transform.position = position;
    }

    public bool Kick(KickDesc kick) {
        if (!kick.enabled || GameController.isPause) {
            return false;
        }
        foreach (Hero h in FindObjectsOfType<Hero>()) {
            // Every opposite-side fighter within reach is hit, so one kick can strike several
            // rivals.
            if (h.IsHero != IsHero && Math.Abs(h.transform.position.x - transform.position.x) <= Reach) {
                h.Damage(kick.damage);
            }
        }
        return true;
    }

    void Damage(float damage) {
        health -= damage;
        if (HealthLine != null) {
            HealthLine.value = health;
        }
        if (IsHero && AudioManager.Instance.VibrateEnabled) {
            Handheld.Vibrate();
        }
        // Health of exactly zero counts as defeat.
        if (health > 0) {
            return;
        }
        if (IsHero) {
            LevelController.Instance.Lost();
            return;
        }
        Destroy(gameObject);
        if (GameController.isDeathmatch) {
            LevelController.Instance.enemies.Remove(this);
        }
        // The shown engine removes a destroyed object at once, so a count of one means only the
        // hero is left.
        if (FindObjectsOfType<Hero>().Length == 1) {
            LevelController.Instance.Win();
        }
    }
}
