// The game's start, Unity's part: builds the scenes in code, runs the frames, reads commands.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public static class Program {
    /// <summary>
    /// Seconds per simulated frame, which gives fifty frames per second.
    /// </summary>
    const float Step = 0.02f;

    public static void Main() {
        Start();
        for (string line; (line = Console.ReadLine()) != null;) {
            Run(line);
        }
    }

    public static void Start() {
        // Loading a scene calls the private static method named after it, so "MainMenu" runs
        // MainMenu() below; each scene name the game loads needs a matching method here.
        Host.scenes = scene => typeof(Program).GetMethod(scene, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        // The audio object is made first so that AudioManager, added to the same object, finds its
        // AudioSource; its Awake runs as it is added and keeps the object across scene loads.
        AudioSource audio = Add<AudioSource>("Audio");
        Add<AudioManager>(audio).ButtonClick = new AudioClip { name = "ButtonClick" };
        // LoadScene only records the name; the step that follows builds the scene and runs its
        // Start and first Update.
        SceneManager.LoadScene("MainMenu");
        Host.Step(Step);
    }

    public static void Run(string line) {
        // The line splits into at most three parts: verb, object name and the rest, so "type
        // InputName x y" sets the text "x y".
        string[] words = line.Split(' ', 3);
        string name = words.ElementAtOrDefault(1), value = words.ElementAtOrDefault(2);
        // This is null when no object has that name or the object holds no Selectable, and the
        // control commands below then fall through.
        Selectable control = GameObject.Find(name ?? "")?.GetComponent<Selectable>();
        // The second word also serves as a key name for press, hold and release, as in "press
        // LeftArrow".
        bool isKey = Enum.TryParse(name, out KeyCode key);
        float number;
        if (words[0] == "click" && control is Button button) {
            // A locked button ignores the click, but a frame still passes.
            if (button.interactable) {
                button.onClick?.Invoke();
            }
        } else if (words[0] == "type" && control is InputField input && value != null) {
            input.text = value;
            input.onEndEdit?.Invoke(value);
        } else if (words[0] == "set" && control is Toggle toggle && value is "on" or "off") {
            toggle.isOn = value == "on";
        } else if (words[0] == "set" && control is Slider slider && float.TryParse(value, out number)) {
            if (slider.interactable) {
                slider.value = number;
            }
        } else if (words[0] is "press" or "hold" or "release" && isKey) {
            Host.SetKey(key, words[0] != "release");
            // Trace of press: the key is held and marked down during this step and released after
            // it, so the final step reports it as up; hold keeps the key held until a release
            // command.
            if (words[0] == "press") {
                Host.Step(Step);
                Host.SetKey(key, false);
            }
        } else if (words[0] == "touch" && control is ButtonEx pad) {
            pad.OnPointerDown(null);
        } else if (words[0] == "untouch" && control is ButtonEx pressed) {
            pressed.OnPointerUp(null);
        } else if (words[0] == "wait" && float.TryParse(name, out number)) {
            // This runs round(seconds / Step) - 1 frames and the step after the branch adds one
            // more, so "wait 1" gives 50 frames; anything under 0.03 gives a single frame.
            for (int frame = 1; frame < Math.Round(number / Step); frame++) {
                Host.Step(Step);
            }
        } else if (words[0] == "show") {
            Console.WriteLine("scene: " + Host.scene);
            foreach (Component c in UnityEngine.Object.FindObjectsOfType<Component>()) {
                // Case order matters: an interactable Button prints nothing, a locked one prints
                // "locked", unmatched components are skipped, and Hero's x has one decimal at
                // most, so -8 prints "-8".
                string shown = c switch {
                    Text t => t.text,
                    Slider s => s.value + "/" + s.maxValue + (s.interactable ? "" : " locked"),
                    Toggle t => t.isOn ? "on" : "off",
                    Button b when !b.interactable => "locked",
                    Animator a => "isHidden " + a.GetBool("isHidden"),
                    Hero h => "health " + h.health + ", at " + h.transform.position.x.ToString("0.#"),
                    _ => null
                };
                if (shown != null) {
                    Console.WriteLine(c.gameObject.name + ": " + shown);
                }
            }
        } else {
            // An unknown command returns before the step, so no time passes.
            Console.WriteLine("no such command or object: " + line);
            return;
        }
        // Each accepted command advances one frame, so its callbacks take effect and a newly
        // loaded scene is built before the next command.
        Host.Step(Step);
    }

    static T Add<T>(string name) where T : Component, new() {
        return new GameObject(name).AddComponent<T>();
    }

    /// <summary>
    /// The component goes on the given component's own object, so GetComponent between siblings
    /// finds it.
    /// </summary>
    static T Add<T>(Component to) where T : Component, new() {
        return to.gameObject.AddComponent<T>();
    }

    // Scenes and their buttons are wired by name, as Unity wires them.
    static UIManager Menu(params string[] buttons) {
        // Each button name maps to a UIManager handler by reflection, so "Store" calls
        // OnButton_StoreClick on this scene's UIManager.
        UIManager ui = Add<UIManager>("UI");
        foreach (string button in buttons) {
            Add<Button>(button).onClick += () => typeof(UIManager).GetMethod("OnButton_" + button + "Click").Invoke(ui, null);
        }
        return ui;
    }

    static void MainMenu() {
        Menu("Tournament", "Deathmatch", "Store", "Settings");
        MainMenuController menu = Add<MainMenuController>("Menu");
        // The name input lives on the Animator's object, which starts hidden, and it reports the
        // name when editing ends.
        menu.inputNameAnim = Add<Animator>("InputName");
        menu.inputNameAnim.SetBool("isHidden", true);
        menu.inputName = Add<InputField>(menu.inputNameAnim);
        menu.inputName.onEndEdit += text => menu.HeroNameChanged();
    }

    static void Settings() {
        Menu("Back");
        Slider volume = Add<Slider>("Slider_Sound");
        // One chained assignment saves the setting and locks or unlocks the volume slider.
        Add<Toggle>("Toggle_Sound").onValueChanged += on => AudioManager.Instance.SoundEnabled = volume.interactable = on;
        volume.onValueChanged += value => AudioManager.Instance.SoundVolume = value;
        Add<Toggle>("Toggle_Vibrate").onValueChanged += on => AudioManager.Instance.VibrateEnabled = on;
    }

    static void Standings() {
        UIManager ui = Menu("Back");
        StandingsMenuController standings = Add<StandingsMenuController>("Standings");
        // The buttons are parented under Rivals so that StandingsMenuController.Start can fill
        // them by child order.
        standings.ButtonContent = Add<Transform>("Rivals");
        for (int n = 1; n <= GameController.characters.Length; n++) {
            StandingButton standing = Add<StandingButton>("Rival" + n);
            standing.transform.SetParent(standings.ButtonContent);
            standing.Avatar = standing.AvatarBorder = standing.Lock = Add<Image>(standing);
            standing.CharacterName = Add<Text>(standing);
            Add<Button>(standing).onClick += () => {
                standings.ChooseRival(standing);
                ui.OnButton_LevelClick();
            };
        }
    }

    static void Store() {
        Menu("Back");
        StoreMenuController store = Add<StoreMenuController>("Store");
        store.money = Add<Text>("Money");
        store.ButtonContent = Add<Transform>("Kicks");
        // Only kicks with a price get store buttons, so Punch and Kick are left out; each object
        // takes the kick's name, as in "click Sweep".
        foreach (KickDesc kick in GameController.kicks.Where(k => k.price > 0)) {
            ButtonKick buttonKick = Add<ButtonKick>(kick.name);
            buttonKick.transform.SetParent(store.ButtonContent);
            buttonKick.kickName = kick.name;
            buttonKick.store = store;
            Add<Text>(buttonKick);
            Add<Button>(buttonKick).onClick += buttonKick.OnClick;
        }
    }

    static void Level() {
        // Walls at -15 and 15 bound movement, because Hero clamps x between them; the hero starts
        // at -8.
        LevelController level = Add<LevelController>("Level");
        level.TextResult = Add<Text>("Result");
        level.leftWall = Add<Transform>("LeftWall");
        level.leftWall.position = new Vector3(-15, 0, 0);
        level.rightWall = Add<Transform>("RightWall");
        level.rightWall.position = new Vector3(15, 0, 0);
        level.heroSlider = Bar("Hero_Line", out level.heroAvatar, out level.heroName);
        level.enemySlider = Bar("Enemy_Line", out level.enemyAvatar, out level.enemyName);
        level.hero = Add<Hero>("Hero");
        Add<SpriteRenderer>(level.hero);
        level.hero.transform.position = new Vector3(-8, 0, 0);
        level.hero.HealthLine = level.heroSlider;
        level.btnLeft = Pad("Left", '<');
        level.btnRight = Pad("Right", '>');
        level.btnKick1 = Pad("KickA", 'A');
        level.btnKick2 = Pad("KickB", 'B');
        level.btnKick3 = Pad("KickC", 'C');
    }

    static Slider Bar(string name, out Image avatar, out Text text) {
        // Adding a RectTransform replaces the object's default Transform, so the avatar, name text
        // and slider all sit on one bar object.
        RectTransform bar = Add<RectTransform>(name);
        avatar = Add<Image>(bar);
        text = Add<Text>(bar);
        return Add<Slider>(bar);
    }

    static ButtonEx Pad(string name, char code) {
        ButtonEx pad = Add<ButtonEx>(name);
        pad.code = code;
        return pad;
    }
}
