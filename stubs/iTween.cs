// Stand-in for the iTween animation plugin: keeps each tween asked for and plays nothing.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween
{
    public enum EaseType { linear }
    public enum LoopType { none }

    public static List<(GameObject target, string which, Hashtable args)> tweens = new List<(GameObject, string, Hashtable)>();

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    /// <summary>
    /// Records the request only, while real iTween animates the target over time.
    /// </summary>
    public static void RotateBy(GameObject target, Hashtable args) { tweens.Add((target, "RotateBy", args)); }
    public static void FadeTo(GameObject target, Hashtable args) { tweens.Add((target, "FadeTo", args)); }
}
