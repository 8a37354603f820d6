/*
 * A serializable record that holds only a character's name.
 */
using System;

[Serializable]
public class Character {
    public string Name;
}
