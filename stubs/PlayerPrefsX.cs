// Stand-in for the community PlayerPrefsX script: int arrays kept in PlayerPrefs.
using System;
using UnityEngine;

public class PlayerPrefsX
{
    public static int[] GetIntArray(string key)
    {
        string saved = PlayerPrefs.GetString(key);
        return saved == "" ? new int[0] : Array.ConvertAll(saved.Split(','), int.Parse);
    }

    public static void SetIntArray(string key, int[] intArray)
    {
        PlayerPrefs.SetString(key, string.Join(",", intArray));
    }
}
