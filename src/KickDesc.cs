/*
 * Serializable per-kick record; only name and enabled are shown in the Inspector, the rest are
 * hidden.
 */
using UnityEngine;
using System;

[Serializable]
public struct KickDesc  {
    public string name;
    public bool enabled;
    [HideInInspector] public float damage;
    [HideInInspector] public int price;
    [HideInInspector] public string code;
    [HideInInspector] public int level;
}
