/*
 * Static game state that outlives scene loads: the hero's name and progress index, the chosen
 * rival, money, the pause and deathmatch flags, the kick table and the rival roster. Bought kicks
 * are saved in PlayerPrefs under the kick's name, and LoadEnabledKicks merges them back.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;

public static class GameController {
    public static string heroName = string.Empty;
    public static Character character;
    public static int money = 500, heroIndex, enemyIndex;
    public static bool isPause, isDeathmatch;
    /// <summary>
    /// Codes must differ, because Hero.KicksByCode keys on them; level is the heroIndex a purchase
    /// needs.
    /// </summary>
    public static KickDesc[] kicks = {
        new KickDesc { name = "Punch", enabled = true, damage = 10, code = "A" },
        new KickDesc { name = "Kick", enabled = true, damage = 20, code = "B" },
        new KickDesc { name = "Sweep", damage = 30, price = 100, code = "C", level = 1 },
        new KickDesc { name = "Elbow", damage = 35, price = 200, code = "<A" },
        new KickDesc { name = "Dropkick", damage = 50, price = 400, code = ">>B", level = 2 }
    };
    public static Character[] characters = {
        new Character { Name = "Rex" }, new Character { Name = "Ivan" }, new Character { Name = "Kenji" }, new Character { Name = "Omar" }
    };

    public static Character hero
    { get { return new Character { Name = heroName }; } }

    public static void LoadEnabledKicks() {
        for (int i = 0; i < kicks.Length; i++) {
            // The OR keeps the built-in kicks enabled when nothing is saved for them.
            kicks[i].enabled |= PlayerPrefs.GetInt(kicks[i].name) == 1;
        }
    }

    public static void KickEnable(string name) {
        kicks[Array.FindIndex(kicks, k => k.name == name)].enabled = true;
        PlayerPrefs.SetInt(name, 1);
    }

    public static void StartDeathmatch() {
        isDeathmatch = true;
        SceneManager.LoadScene("Level");
    }
}
